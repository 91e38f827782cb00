/*
 * Runs a conveyor sequence in which a cube rides in, waits for a button press, is switched to a
 * new sprite and carried off, five times over, then reveals a next arrow and requests an
 * interstitial ad. Steps chain through iTween oncomplete callbacks sent to this object: Start to
 * shwArrw, then Btn, moveUp, moveCubeOut and stopBelt, which either sends a fresh cube toward
 * shwArrw or ends the level. cubeCount is the only state carried between steps.
 */
using UnityEngine;

public class BeltCubeAdLevel : MonoBehaviour
{
	/// <summary>
	/// Counts cubes carried off the belt; stopBelt increments it on each exit and ends the level
	/// once it passes 4, that is, on the fifth exit.
	/// </summary>
	int cubeCount;
	
	void Start()
	{
		cubeCount = 0;
		
		GameObject.Find ("button").GetComponent<tk2dButton>().enabled = false;
		
		GameObject.Find("belt").GetComponent<tk2dSpriteAnimator>().Play();
		
		for(int i=1;i<=5;i++)
		{
			// A z target of -1080 over 2 s with a looping linear ease spins each wheel three full
			// turns every 2 s until iTween.Stop is called on it.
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
			iTween.Stop(GameObject.Find("circle"+i));
		}
	}

	void Btn()
	{
		// Not called within this class; it hides the arrow and disables the button again, so a
		// second press does not restart the sequence while this one runs.
		GameObject.Find("arrw").GetComponent<tk2dSprite>().color = new Color(1,1,1,0);	
		
		GameObject.Find ("button").GetComponent<tk2dButton>().enabled = false;
		
		iTween.MoveTo(GameObject.Find ("button"),
		              iTween.Hash("x",0f,
		                          "y",0.7f,
		                          "islocal", true, 
		                          "time",0.8f, 
		                          "easetype",iTween.EaseType.easeInExpo, 
		                          "oncomplete","moveUp",
		                          "oncompletetarget",gameObject));
	}

	void moveUp()
	{
		// The cube shows "shape2" from the press until stopBelt sets the next cube back to
		// "shape".
		GameObject.Find("cube").GetComponent<tk2dSprite>().SetSprite( GameObject.Find("cube").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("shape2") );
		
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
		
		// With the 0.5 s delay the cube starts moving half a second after the belt restarts and
		// reaches local x 6 at 1.3 s.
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
		
		
		// The first exit makes cubeCount 1 and sends a new cube in; only the fifth exit, with
		// cubeCount 5, takes this branch.
		if(cubeCount>4)
		{
			Debug.Log("end");
			
			for(int i=1;i<=5;i++)
			{
				iTween.Stop(GameObject.Find("circle"+i));
			}
			
			GameObject.Find("belt").GetComponent<tk2dSpriteAnimator>().Stop();
			
			GameObject.Find("cube").transform.localPosition = new Vector3(-6.54f,-1.08f);
			
			// There is no "islocal" key, so the arrow moves to these coordinates in world space;
			// its arrival triggers nextEffect.
			iTween.MoveTo(GameObject.Find ("next"),
			              iTween.Hash("x",3.67f,
			                          "y",-1.16f,
			                          "time",1f,"easetype",iTween.EaseType.easeInOutQuart, 
			                          "oncomplete", "nextEffect",
			                          "oncompletetarget",gameObject));
			
			GameObject.Find("finaltask").GetComponent<ParticleSystem>().Play();
			GameObject.Find("finaltask").GetComponent<AudioSource>().Play();
			
			intads ();
		}
		else
		{
			GameObject.Find("cube").transform.localPosition = new Vector3(-6.54f,-1.08f);
			
			GameObject.Find("cube").GetComponent<tk2dSprite>().SetSprite( GameObject.Find("cube").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("shape") );
			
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
		// Not called within this class; it loads scene index 6 and shows no ad itself, the
		// interstitial having been requested when the level ended.
		Application.LoadLevel(6);
	}
	
	public void intads()
	{
		AdManager.Instance.ShowAdMobInterstitial();
	}
	void Update ()
	{
		
	}
}
