/*
 * Introduces a colour choice: the cube group rides in, the text bounces to full size and spins,
 * six colour buttons scale in one after another, and once all are shown they become pressable.
 * Each step chains to the next through iTween oncomplete callbacks on this object, from Start to
 * shwTxt, shwArrw, showColors and selColor. ColorBtn stores the choice in
 * GameManager.Instance.colorSel and, on the first press only, schedules the next arrow; next
 * requests an interstitial ad and loads scene index 7.
 */
using UnityEngine;

public class ColorPickLevel : MonoBehaviour
{
	bool arrwCheck;

	void Start ()
	{
		// Reset on entry; it stays 0 until a colour button is pressed.
		GameManager.Instance.colorSel = 0;
		
		arrwCheck = true;
		
		GameObject.Find ("belt").GetComponent<tk2dSpriteAnimator> ().Play ();

		
		for(int i=1;i<=5;i++)
		{
			iTween.RotateTo(GameObject.Find("circle"+i),iTween.Hash("z",-1080f,"time",2f,"easetype",iTween.EaseType.linear,"looptype",iTween.LoopType.loop));
		}
		
		// All six buttons stay disabled through the intro, so nothing can be chosen before
		// selColor enables them.
		for(int j=1;j<=6;j++)
		{
			GameObject.Find ("color"+j).GetComponent<tk2dButton>().enabled = false;
		}
		
		iTween.MoveTo (GameObject.Find ("cubes"),
			iTween.Hash ("x", 0f,
				"y", 0f,
				"islocal", true, 
				"time", 2f, 
				"easetype", iTween.EaseType.linear, 
				"oncomplete", "shwTxt",
				"oncompletetarget", gameObject));


		}
	
	void shwTxt()
	{
		
		for(int i=1;i<=5;i++)
		{
			iTween.Stop(GameObject.Find("circle"+i));
		}
		
		GameObject.Find ("belt").GetComponent<tk2dSpriteAnimator> ().Stop ();
		// Scales the text to 1 on x and y over 1 s with a bouncing ease before the spin.
		iTween.ScaleTo(GameObject.Find("text"),
		              iTween.Hash("x",1f,
		                          "y",1f,
		                          "islocal", true, 
		                          "time",1f, 
		                          "easetype",iTween.EaseType.easeOutBounce, 
		                          "oncomplete","shwArrw",
		                          "oncompletetarget",gameObject));
	}

	void shwArrw()
	{
		// An x rotation of 1080 degrees is three full flips of the text around its horizontal axis
		// in 1 s.
		iTween.RotateTo(GameObject.Find("text"),
		              iTween.Hash("x",1080f,
		                          "islocal", true, 
		                          "time",1f, 
		                          "easetype",iTween.EaseType.linear, 
		                          "oncomplete","showColors",
		                          "oncompletetarget",gameObject));
	}
	
	void showColors()
	{
		// Delays step from 0.1 to 1 s, so the six buttons appear in order, each taking 0.7 s.
		iTween.ScaleTo(GameObject.Find("color1"),
		              iTween.Hash("x",1f,
		                          "y",1f,
		                          "islocal", true, 
		              			  "delay",0.1f,
		                          "time",0.7f, 
		                          "easetype",iTween.EaseType.easeOutExpo));
		iTween.ScaleTo(GameObject.Find("color2"),
		              iTween.Hash("x",1f,
		                          "y",1f,
		                          "islocal", true, 
		              			  "delay",0.3f,
		                          "time",0.7f, 
		                          "easetype",iTween.EaseType.easeOutExpo));
		iTween.ScaleTo(GameObject.Find("color3"),
		              iTween.Hash("x",1f,
		                          "y",1f,
		                          "islocal", true, 
		              			  "delay",0.5f,
		                          "time",0.7f, 
		                          "easetype",iTween.EaseType.easeOutExpo));
		iTween.ScaleTo(GameObject.Find("color4"),
		              iTween.Hash("x",1f,
		                          "y",1f,
		                          "islocal", true, 
		              			  "delay",0.7f,
		                          "time",0.7f, 
		                          "easetype",iTween.EaseType.easeOutExpo));
		iTween.ScaleTo(GameObject.Find("color5"),
		              iTween.Hash("x",1f,
		                          "y",1f,
		                          "islocal", true, 
		              			  "delay",0.9f,
		                          "time",0.7f, 
		                          "easetype",iTween.EaseType.easeOutExpo));
		// Only this last tween carries a callback; it finishes at 1.7 s, after every earlier one
		// (color5 ends at 0.9 + 0.7 = 1.6 s), so selColor runs once all six are in place.
		iTween.ScaleTo(GameObject.Find("color6"),
		              iTween.Hash("x",1f,
		                          "y",1f,
		                          "islocal", true, 
		              			  "delay",1f,
		                          "time",0.7f, 
		                          "easetype",iTween.EaseType.easeOutExpo, 
		                          "oncomplete","selColor",
		                          "oncompletetarget",gameObject));
	}
	
	void selColor()
	{
		GameObject.Find ("task").GetComponent<ParticleSystem>().Play();
		GameObject.Find ("task").GetComponent<AudioSource>().Play();
		
		for(int i=1;i<=6;i++)
		{
			GameObject.Find ("color"+i).GetComponent<tk2dButton>().enabled = true;
		}
	}
	
	void ColorBtn(int num)
	{
		GameManager.Instance.colorSel = num;
		
		// arrwCheck lets only the first press schedule sheNext; later presses still change
		// colorSel.
		if(arrwCheck)
		{
			Invoke ("sheNext",0.5f);
			arrwCheck = false;
		}
	}
	
	void sheNext()
	{
		// There is no "islocal" key, so the arrow moves to these world coordinates; its arrival
		// triggers nextEffect.
		iTween.MoveTo(GameObject.Find ("next"),
		              iTween.Hash("x",4.01f,
			                          "y",0.24f,
			                          "time",1f,"easetype",iTween.EaseType.easeInOutQuart, 
			                          "oncomplete", "nextEffect",
			                          "oncompletetarget",gameObject));
		
		GameObject.Find ("finaltask").GetComponent<ParticleSystem>().Play();
		GameObject.Find ("finaltask").GetComponent<AudioSource>().Play();
	}

	void nextEffect()
	{
		GameObject.Find ("belt").GetComponent<tk2dSpriteAnimator> ().Stop ();
		GameObject.Find ("next").AddComponent<LeftArrowEffect>();
	}

	/// <summary>
	/// Not called within this class; it requests the interstitial before loading scene index 7.
	/// </summary>
	void next()
	{
		AdManager.Instance.ShowAdMobInterstitial();
		
		Application.LoadLevel (7);
	}

	void Update ()
	{
		
	}
}
