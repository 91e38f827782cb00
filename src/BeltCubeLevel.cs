/*
 * Drives a five-cube conveyor loop: each cube rides in, the button is enabled, and a press moves
 * the button, switches the cube to the "shape" sprite and carries the cube off. Callbacks chain
 * from Start to shwArrw, then Btn, moveUp, moveCubeOut and stopBelt, and cubeCount decides whether
 * stopBelt sends another cube or reveals the next arrow. The interstitial ad is requested from
 * next, just before the following scene loads.
 */
using UnityEngine;

public class BeltCubeLevel : MonoBehaviour
{
	/// <summary>
	/// Number of cubes carried off; it reaches 5 on the fifth stopBelt call, the one that ends the
	/// level.
	/// </summary>
	int cubeCount;
	
	void Start()
	{
		cubeCount = 0;
		
		// Kept disabled until shwArrw runs, so the button does nothing while the first cube is
		// still moving in.
		GameObject.Find ("button").GetComponent<tk2dButton>().enabled = false;
		
		GameObject.Find("belt").GetComponent<tk2dSpriteAnimator>().Play();
		
		for(int i=1;i<=5;i++)
		{
			iTween.RotateTo(GameObject.Find("circle"+i),iTween.Hash("z",-1080f,"time",2f,"easetype",iTween.EaseType.linear,"looptype",iTween.LoopType.loop));
		}
		
		iTween.MoveTo(GameObject.Find("cube"),
		              iTween.Hash("x",0f,
		                          "y",-1.08f,
		                          "islocal", true, 
		                          "time",2f, 
		                          "easetype",iTween.EaseType.linear, 
		                          "oncomplete","shwArrw",
		                          "oncompletetarget",gameObject));
		
	}

	void shwArrw()
	{
		GameObject.Find("arrw").GetComponent<tk2dSprite>().color = new Color(1,1,1,1);
		
		GameObject.Find ("button").GetComponent<tk2dButton>().enabled = true;
		for(int i=1;i<=5;i++)
		{
			// Only the wheel tweens stop here; the belt animation started in Start keeps playing.
			iTween.Stop(GameObject.Find("circle"+i));
		}
	}

	void Btn()
	{
		GameObject.Find("arrw").GetComponent<tk2dSprite>().color = new Color(1,1,1,0);	
		
		GameObject.Find ("button").GetComponent<tk2dButton>().enabled = false;
		
		// The button travels to local y 0.88 in 0.8 s with an accelerating ease, then moveUp sends
		// it on to y 2.52.
		iTween.MoveTo(GameObject.Find ("button"),
		              iTween.Hash("x",0f,
		                          "y",0.88f,
		                          "islocal", true, 
		                          "time",0.8f, 
		                          "easetype",iTween.EaseType.easeInExpo, 
		                          "oncomplete","moveUp",
		                          "oncompletetarget",gameObject));
	}

	void moveUp()
	{
		GameObject.Find("cube").GetComponent<tk2dSprite>().SetSprite( GameObject.Find("cube").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("shape") );
		
		iTween.MoveTo(GameObject.Find ("button"),
		              iTween.Hash("x",0f,
		                          "y",2.52,
		                          "islocal", true, 
		                          "time",0.8f, 
		                          "easetype",iTween.EaseType.linear, 
		                          "oncomplete","moveCubeOut",
		                          "oncompletetarget",gameObject));
	}

	void moveCubeOut()
	{
		GameObject.Find("belt").GetComponent<tk2dSpriteAnimator>().Play();
		
		for(int i=1;i<=5;i++)
		{
			iTween.RotateTo(GameObject.Find("circle"+i),iTween.Hash("z",-1080f,"time",2f,"easetype",iTween.EaseType.linear,"looptype",iTween.LoopType.loop));
		}
		
		// Starts 0.5 s after the belt and wheels restart and reaches local x 6 at 1.3 s.
		iTween.MoveTo(GameObject.Find("cube"),
		              iTween.Hash("x",6f,
		                          "y",-1.08f,
		                          "islocal", true, 
		                          "delay",0.5f,
		                          "time",0.8f, 
		                          "easetype",iTween.EaseType.linear, 
		                          "oncomplete","stopBelt",
		                          "oncompletetarget",gameObject));
	}
	
	void stopBelt()
	{
		cubeCount++;
		
		// cubeCount goes 1, 2, 3 and 4 on the first four exits, taking the else branch; the fifth
		// exit makes it 5 and ends the level.
		if(cubeCount>4)
		{
			Debug.Log("end");
			
			for(int i=1;i<=5;i++)
			{
				iTween.Stop(GameObject.Find("circle"+i));
			}
			
			GameObject.Find("cube").transform.localPosition = new Vector3(-6.54f,-1.08f);
			
			// Without "islocal" this target is in world coordinates; on arrival nextEffect adds
			// LeftArrowEffect to the arrow.
			iTween.MoveTo(GameObject.Find ("next"),
			              iTween.Hash("x",3.67f,
			                          "y",-1.16f,
			                          "time",1f,"easetype",iTween.EaseType.easeInOutQuart, 
			                          "oncomplete", "nextEffect",
			                          "oncompletetarget",gameObject));
			
			GameObject.Find("finaltask").GetComponent<ParticleSystem>().Play();
			GameObject.Find("finaltask").GetComponent<AudioSource>().Play();
		}
		else
		{
			GameObject.Find("cube").transform.localPosition = new Vector3(-6.54f,-1.08f);
			
			// Each incoming cube is reset to the "button1" sprite; moveUp changes it to "shape"
			// after the press.
			GameObject.Find("cube").GetComponent<tk2dSprite>().SetSprite( GameObject.Find("cube").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("button1") );
			
			GameObject.Find("task").GetComponent<ParticleSystem>().Play();
			GameObject.Find("task").GetComponent<AudioSource>().Play();
			
			iTween.MoveTo(GameObject.Find("cube"),
			              iTween.Hash("x",0f,
			                          "y",-1.08f,
			                          "islocal", true, 
			                          "time",2f, 
			                          "easetype",iTween.EaseType.linear, 
			                          "oncomplete","shwArrw",
			                          "oncompletetarget",gameObject));
		}
	}
	
	void nextEffect()
	{
		GameObject.Find ("next").AddComponent<LeftArrowEffect>();
	}

	void next()
	{
		// Not called within this class; it requests the interstitial ad before loading scene index
		// 5.
		AdManager.Instance.ShowAdMobInterstitial();
		
		Application.LoadLevel(5);
	}

	void Update ()
	{
		
	}
	
	
}
