/*
 * Plays a four-step colouring sequence: the cube group rides in and stops, the button is enabled,
 * and each press fades one cube to full opacity in the colour chosen earlier, then shifts the
 * group along the belt. Sprites come from GameManager.Instance.colorSel, which
 * ColorPickLevel.ColorBtn writes. Control runs from Start to stopBelt, then through Btn, the
 * color1 coroutine and stopBelt again, and diceColor decides when stopBelt reveals the next arrow
 * instead of re-enabling the button.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ColorCubeLevel : MonoBehaviour
{
	/// <summary>
	/// Counts stopBelt calls: 1 after the opening move, then one more per colouring step; 5,
	/// reached after the fourth step, ends the level.
	/// </summary>
	int diceColor;
	int moveCubes;
	/// <summary>
	/// Index of the next cube to colour, 1 to 4; color1 advances it after each fade.
	/// </summary>
	int cubeColor;

	void Start ()
	{
		diceColor = 0;
		moveCubes = 0;
		cubeColor = 1;
		
		for(int i=1;i<=4;i++)
		{
			// Each cubeNa sprite is set to "color" plus the chosen number, so with colorSel 3 all
			// four use "color3".
			GameObject.Find("cube"+i+"a").GetComponent<tk2dSprite>().SetSprite( GameObject.Find("cube"+i+"a").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("color"+GameManager.Instance.colorSel) );
		}
		
		GameObject.Find ("button").GetComponent<tk2dButton>().enabled = false;
		
		GameObject.Find("belt").GetComponent<tk2dSpriteAnimator>().Play();
		
		for(int i=1;i<=5;i++)
		{
			iTween.RotateTo(GameObject.Find("circle"+i),iTween.Hash("z",-1080f,"time",2f,"easetype",iTween.EaseType.linear,"looptype",iTween.LoopType.loop));
		}
		
		iTween.MoveTo(GameObject.Find("cubes"),
		              iTween.Hash("x",0f,
		                          "y",-0.98f,
		                          "islocal", true, 
		                          "time",2f, 
		                          "easetype",iTween.EaseType.linear, 
		                          "oncomplete","stopBelt",
		                          "oncompletetarget",gameObject));
	}

	
	void stopBelt()
	{

		diceColor++;
		
		
		if(diceColor>4)
		{
			Debug.Log("end");
			
			for(int i=1;i<=5;i++)
			{
				iTween.Stop(GameObject.Find("circle"+i));
			}
			
			GameObject.Find("belt").GetComponent<tk2dSpriteAnimator>().Stop();
			
			
			iTween.MoveTo(GameObject.Find ("next"),
			              iTween.Hash("x",3.73f,
			                          "y",-0.86f,
			                          "islocal", true, 
			                          "time",1f,"easetype",iTween.EaseType.easeInOutQuart, 
			                          "oncomplete", "nextEffect",
			                          "oncompletetarget",gameObject));
			
			GameObject.Find("finaltask").GetComponent<ParticleSystem>().Play();
			GameObject.Find("finaltask").GetComponent<AudioSource>().Play();
		}
		else
		{
			for(int i=1;i<=5;i++)
			{
				iTween.Stop(GameObject.Find("circle"+i));
			}
			
			GameObject.Find("belt").GetComponent<tk2dSpriteAnimator>().Stop();
			
			GameObject.Find ("arrw").GetComponent<tk2dSprite>().color = new Color(1,1,1,1);
			
			GameObject.Find ("button").GetComponent<tk2dButton>().enabled = true;
			
		}
		
	}
	
	void Btn()
	{
		GameObject.Find("arrw").GetComponent<tk2dSprite>().color = new Color(1,1,1,0);	
		
		GameObject.Find ("button").GetComponent<tk2dButton>().enabled = false;
		
		GameObject.Find ("color"+GameManager.Instance.colorSel).GetComponent<ParticleSystem>().Play();
		
		StartCoroutine(color1());
	}
	

	IEnumerator color1()
	{
		yield return new WaitForSeconds (0.5f);
		// Raises alpha by 0.05 every 0.2 s until it reaches 1; from alpha 0 that is about 20
		// steps, roughly 4 s.
		while(GameObject.Find("cube"+cubeColor+"a").GetComponent<tk2dSprite>().color.a<1)
		{
			GameObject.Find("cube"+cubeColor+"a").GetComponent<tk2dSprite>().color = new Color(1,1,1,GameObject.Find("cube"+cubeColor+"a").GetComponent<tk2dSprite>().color.a + 0.05f);
			yield return new WaitForSeconds (0.2f);
		}
		
		
		// Subtracting -8 moves the group 8 units right: from local x 0 the first step targets x 8,
		// the next x 16.
		moveCubes = -8;
		cubeColor++;
		
		GameObject.Find ("color"+GameManager.Instance.colorSel).GetComponent<ParticleSystem>().Stop();
		
		GameObject.Find ("belt").GetComponent<tk2dSpriteAnimator>().Play();
		
		for(int i=1;i<=5;i++)
		{
			iTween.RotateTo(GameObject.Find("circle"+i),iTween.Hash("z",-1080f,"time",2f,"easetype",iTween.EaseType.linear,"looptype",iTween.LoopType.loop));
		}
		
		GameObject.Find ("task").GetComponent<ParticleSystem>().Play();
		GameObject.Find ("task").GetComponent<AudioSource>().Play();
		
		iTween.MoveTo(GameObject.Find("cubes"),
		              iTween.Hash("x",(GameObject.Find("cubes").transform.localPosition.x - moveCubes),
		                          "y",-0.98f,
		                          "islocal", true, 
		                          "time",2f, 
		                          "easetype",iTween.EaseType.linear, 
		                          "oncomplete","stopBelt",
		                          "oncompletetarget",gameObject));
		
		
	}


	void nextEffect()
	{
		GameObject.Find("next").AddComponent<LeftArrowEffect>();
	}

	void next()
	{
		// Not called within this class; it loads scene index 8.
		Application.LoadLevel(8);
	}

	void Update ()
	{
		
	}
}
