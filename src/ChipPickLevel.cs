/*
 * Runs a single-choice screen: text slides in, then a group of cubes rides the belt in, and once
 * it stops the four chip buttons are enabled. Chips stores the chosen number in
 * GameManager.Instance.chipColor; the first choice, after 0.5 s, reveals the next arrow and
 * requests an interstitial ad, and next requests another before loading scene index 9.
 */
using UnityEngine;

public class ChipPickLevel : MonoBehaviour
{
	/// <summary>
	/// True until the first chip is chosen; it keeps sheNext from being scheduled more than once,
	/// while later choices still overwrite chipColor.
	/// </summary>
	bool arrwCheck;
	
	void Start ()
	{
		// Reset on entry; it stays 0 until a chip is chosen.
		GameManager.Instance.chipColor = 0;
		
		for(int i=1;i<=4;i++)
		{
			GameObject.Find ("chip"+i).GetComponent<tk2dButton>().enabled = false;
		}
		
		arrwCheck = true;

		iTween.MoveTo (GameObject.Find ("text"),
		              iTween.Hash ("x", 0f,
		                          "y", 1.38f,
		                          "islocal", true, 
		                          "time", 2f, 
		                          "easetype", iTween.EaseType.linear, 
		                          "oncomplete", "chipsIn",
		                          "oncompletetarget", gameObject));
	}


	void chipsIn()
	{
		iTween.MoveTo (GameObject.Find ("cubes"),
		              iTween.Hash ("x", 3.08f,
		                          "y", -1.33f,
		                          "islocal", true, 
		                          "time", 2f, 
		                          "easetype", iTween.EaseType.linear, 
		                          "oncomplete", "stopBelt",
		                          "oncompletetarget", gameObject));

		
		GameObject.Find("belt").GetComponent<tk2dSpriteAnimator>().Play();
		
		for(int i=1;i<=5;i++)
		{
			iTween.RotateTo(GameObject.Find("circle"+i),iTween.Hash("z",-1080f,"time",2f,"easetype",iTween.EaseType.linear,"looptype",iTween.LoopType.loop));
		}
	}
	
	void stopBelt()
	{
		GameObject.Find("task").GetComponent<ParticleSystem>().Play();
		GameObject.Find("task").GetComponent<AudioSource>().Play();
		
		GameObject.Find("belt").GetComponent<tk2dSpriteAnimator>().Stop();
		
		for(int i=1;i<=5;i++)
		{
			iTween.Stop(GameObject.Find("circle"+i));
		}
		
		// Chips become pressable only after the cubes have arrived and the belt and wheels have
		// halted.
		for(int i=1;i<=4;i++)
		{
			GameObject.Find ("chip"+i).GetComponent<tk2dButton>().enabled = true;
		}
	}
	
	void Chips(int num)
	{
		GameManager.Instance.chipColor = num;
		
		if(arrwCheck)
		{
			Invoke ("sheNext",0.5f);
			arrwCheck = false;
		}
	}
	
	void sheNext()
	{
		iTween.MoveTo(GameObject.Find ("next"),
		              iTween.Hash("x",3.53f,
		              				"y",0.24f,
		              				"time",1f,"easetype",iTween.EaseType.easeInOutQuart, 
		              				"oncomplete", "nextEffect",
		              				"oncompletetarget",gameObject));
		
		GameObject.Find ("finaltask").GetComponent<ParticleSystem>().Play();
		GameObject.Find ("finaltask").GetComponent<AudioSource>().Play();
		
		intads ();
	}

	void nextEffect()
	{
		GameObject.Find("next").AddComponent<LeftArrowEffect>();
	}
	
	void next()
	{
		AdManager.Instance.ShowAdMobInterstitial();
		
		Application.LoadLevel(9);
	}
	
	public void intads()
	{
		AdManager.Instance.ShowAdMobInterstitial();
	}
	
	void Update ()
	{
		
	}
}
