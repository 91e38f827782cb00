/*
 * Runs a mould-filling step on a conveyor. Four shapes start at zero height, the caption slides in
 * and out, and the moulds roll in while the belt and wheels run. At each stop the valve is
 * enabled; tapping it spins the valve, and a coroutine grows one shape's height until it is full,
 * then rolls the moulds 4 units further. Shapes fill from shape4 down to shape1, and after the
 * fourth fill the next button appears, which loads scene 12.
 */
using UnityEngine;
using System.Collections;

public class MouldFillController: MonoBehaviour {

	/// <summary>
	/// Counts down before each fill, so the first tap fills shape4 and the fourth tap fills shape1.
	/// </summary>
	int shapeBucket;	
	float bucket;
	
	void Start () {
		shapeBucket=5;
		bucket=0f;
		
		for(int i=1;i<=4;i++)
		{
			// A height of 0 keeps each tiled sprite empty until filling grows it; the width stays
			// 121.66 throughout.
			GameObject.Find("shape"+i).GetComponent<tk2dTiledSprite>().dimensions=new Vector2(121.66f,0f);		
		}
		GameObject.Find("valve").GetComponent<tk2dButton>().enabled=false;			
		
		iTween.MoveTo(GameObject.Find("text"),iTween.Hash("x",0.09f,"y",0.59f,"islocal",true,"time",1.0f,"easetype",iTween.EaseType.easeOutBounce,"oncomplete","textOut","oncompletetarget",gameObject));

	}
	
	void textOut () 
	{
		iTween.MoveTo(GameObject.Find("text"),iTween.Hash("x",-7.72f,"y",0.59f,"delay",1.5f,"islocal",true,"time",1.0f,"easetype",iTween.EaseType.easeInOutElastic,"oncomplete","mouldIn","oncompletetarget",gameObject));
	}

	void mouldIn () 
	{
		iTween.MoveTo(GameObject.Find("cubes"),iTween.Hash("x",-18f,"y",-0.45f,"islocal",true,"time",2f,"easetype",iTween.EaseType.linear,"oncomplete","tapValve","oncompletetarget",gameObject));
		GameObject.Find("belt").GetComponent<tk2dSpriteAnimator>().Play();
		for(int i=1;i<=5;i++)
		{
			iTween.RotateTo(GameObject.Find("circle"+i),iTween.Hash("z",-1080f,"time",2f,"easetype",iTween.EaseType.linear,"looptype",iTween.LoopType.loop));
		}		
	}	
	
	void tapValve()
	{
		GameObject.Find("valve").GetComponent<tk2dButton>().enabled=true;			
		GameObject.Find("arrw").GetComponent<tk2dSprite>().color=new Color(1f,1f,1f,1f);
		// The belt and wheels run only while the moulds move, so they are stopped at every halt.
		GameObject.Find("belt").GetComponent<tk2dSpriteAnimator>().Stop();
		for(int i=1;i<=5;i++)
		{
			iTween.Stop(GameObject.Find("circle"+i));
		}				
	}

	void Valve()
	{	
		GameObject.Find("valve").GetComponent<tk2dButton>().enabled=false;			
		GameObject.Find("arrw").GetComponent<tk2dSprite>().color=new Color(1f,1f,1f,0f);		
		iTween.RotateTo(GameObject.Find("valve"),iTween.Hash("z",-1080f,"time",1f,"easetype",iTween.EaseType.linear,"oncomplete","shaping","oncompletetarget",gameObject));
	}

	void shaping()
	{
		shapeBucket--;
		Debug.Log (shapeBucket);
		StartCoroutine(filling());
		GameObject.Find("plastic").GetComponent<ParticleSystem>().Play();		
	}
	
	IEnumerator filling()
	{
		yield return new WaitForSeconds(0.5f);
		
		// Grows by 2 every 0.1 s from 0. At 132 the test still passes and sets 134, so the 67
		// steps take about 6.7 s.
		while(GameObject.Find("shape"+shapeBucket).GetComponent<tk2dTiledSprite>().dimensions.y<=132.9f)
		{
		GameObject.Find("shape"+shapeBucket).GetComponent<tk2dTiledSprite>().dimensions=new Vector2(121.66f,GameObject.Find("shape"+shapeBucket).GetComponent<tk2dTiledSprite>().dimensions.y+2.0f);				 
		yield return new WaitForSeconds(0.1f);		
		}	
		GameObject.Find("task").GetComponent<ParticleSystem>().Play();		
		GameObject.Find("task").GetComponent<AudioSource>().Play();						
		
		bucket=4f;
		
		// True after the fourth fill, as shapeBucket goes 4, 3, 2, 1.
		if(shapeBucket<=1)
		{
		Debug.Log("done");
		
		GameObject.Find("plastic").GetComponent<ParticleSystem>().Stop();		
		iTween.MoveTo(GameObject.Find("next"),iTween.Hash("x",3.92f,"y",-0.38f,"islocal",true,"time",1.0f,"easetype",iTween.EaseType.easeInOutBounce,"oncomplete","nextEffect","oncompletetarget",gameObject));
		GameObject.Find("finaltask").GetComponent<ParticleSystem>().Play();
		GameObject.Find("finaltask").GetComponent<AudioSource>().Play();													
		}
		else
		{
		GameObject.Find("plastic").GetComponent<ParticleSystem>().Stop();		
		// Moves relative to the current local x by bucket (4), so the moulds go -18, -14, -10, -6
		// across the three shifts; tapValve runs at each stop.
		iTween.MoveTo(GameObject.Find("cubes"),iTween.Hash("x",GameObject.Find("cubes").transform.localPosition.x+bucket,"y",-0.45f,"delay",0.5f,"islocal",true,"time",2f,"easetype",iTween.EaseType.linear,"oncomplete","tapValve","oncompletetarget",gameObject));
		GameObject.Find("belt").GetComponent<tk2dSpriteAnimator>().Play();
		for(int i=1;i<=5;i++)
		{
			iTween.RotateTo(GameObject.Find("circle"+i),iTween.Hash("z",-1080f,"time",2f,"easetype",iTween.EaseType.linear,"looptype",iTween.LoopType.loop));
		}			
		}
	}

	void nextEffect()
	{
		GameObject.Find("next").AddComponent<LeftArrowEffect>();
	}

	void next()
	{
		Application.LoadLevel(12);
	}	
	
	void Update () 
	{
	
	}
}
