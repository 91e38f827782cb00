/*
 * Runs a paint-selection step. Four buckets slide into a row one after another, and their buttons
 * stay off until the last slide ends. Picking a bucket stores its number in
 * GameManager.Instance.colorSelect, swaps the bucket and tool sprites to match, and slides the
 * tool in, after which the tool gets an s12_drag component. showNext plays effects, moves the tool
 * off, reveals the next button and shows an interstitial; next shows another interstitial and
 * loads scene 13. Each step is chained through iTween oncomplete method-name strings, so those
 * method names must keep matching the strings.
 */
using UnityEngine;

public class BucketPaintController: MonoBehaviour {
	
	int bucketCheck;

	void Start () {
	bucketCheck=0;
	GameManager.Instance.colorSelect=0;
	// Delays step by 0.3 s. bucket4 starts at 1.0 s and ends at 1.8 s, after the others end at
	// 0.9, 1.2 and 1.5 s, so its oncomplete runs only once the whole row is in place.
	iTween.MoveTo(GameObject.Find("bucket1"),iTween.Hash("x",-2.03f,"y",1.99f,"delay",0.1f,"islocal",true,"time",0.8f,"easetype",iTween.EaseType.easeOutElastic));
	iTween.MoveTo(GameObject.Find("bucket2"),iTween.Hash("x",-0.66f,"y",1.99f,"delay",0.4f,"islocal",true,"time",0.8f,"easetype",iTween.EaseType.easeOutElastic));
	iTween.MoveTo(GameObject.Find("bucket3"),iTween.Hash("x",0.73f,"y",1.99f,"delay",0.7f,"islocal",true,"time",0.8f,"easetype",iTween.EaseType.easeOutElastic));
	iTween.MoveTo(GameObject.Find("bucket4"),iTween.Hash("x",2.17f,"y",1.99f,"delay",1f,"islocal",true,"time",0.8f,"easetype",iTween.EaseType.easeOutElastic,"oncomplete","Btns","oncompletetarget",gameObject));
	
	for(int i=1; i<=4; i++)
	{
		GameObject.Find("bucket"+i).GetComponent<tk2dButton>().enabled=false;
	}
	}
	
	void Btns () 
	{	
	for(int i=1; i<=4; i++)
	{
	GameObject.Find("bucket"+i).GetComponent<tk2dButton>().enabled=true;
	iTween.ScaleTo(GameObject.Find("bucket"+i),iTween.Hash("x",1.05f,"y",0.95f,"islocal",true,"time",0.8f,"easetype",iTween.EaseType.easeOutElastic));	
	}	
	}	
	
	/// <summary>
	/// num picks both sprite names: 2 shows "bucket2" and "paint tool2", so each collection needs a
	/// sprite for every bucket number.
	/// </summary>
	void BucketBtn (int num)
	{
		GameManager.Instance.colorSelect=num;
		GameObject.Find("bucketcolor").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("bucketcolor").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("bucket"+num));
		GameObject.Find("color").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("color").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("paint tool"+num));
		iTween.MoveTo(GameObject.Find("color"),iTween.Hash("x",-3.47f,"y",-0.72f,"islocal",true,"time",0.8f,"easetype",iTween.EaseType.easeOutBounce,"oncomplete","dragTool","oncompletetarget",gameObject));
	}
	
	void dragTool()
	{
		GameObject.Find("color").AddComponent<s12_drag>();
		iTween.ScaleTo(GameObject.Find("color"),iTween.Hash("x",1.05f,"y",0.95f,"islocal",true,"time",0.8f,"easetype",iTween.EaseType.easeOutElastic));
	}
	
	public void showNext () 
	{	
		GameObject.Find("task").GetComponent<ParticleSystem>().Play();		
		GameObject.Find("task").GetComponent<AudioSource>().Play();						
		iTween.MoveTo(GameObject.Find("color"),iTween.Hash("x",-6.49f,"y",-0.68f,"islocal",true,"time",0.8f,"easetype",iTween.EaseType.easeInOutElastic,"oncomplete","shwnext","oncompletetarget",gameObject));
	}

	void shwnext()
	{
	iTween.MoveTo(GameObject.Find("next"),iTween.Hash("x",3.92f,"y",-0.38f,"islocal",true,"time",1.0f,"easetype",iTween.EaseType.easeInOutBounce,"oncomplete","nextEffect","oncompletetarget",gameObject));
	GameObject.Find("finaltask").GetComponent<ParticleSystem>().Play();
	GameObject.Find("finaltask").GetComponent<AudioSource>().Play();
	intads();			
	}

	void nextEffect()
	{
		GameObject.Find("next").AddComponent<LeftArrowEffect>();
	}

	void next()
	{			
		AdManager.Instance.ShowAdMobInterstitial();
		Application.LoadLevel(13);		
	}	
	
 public void intads()
	 {
	 	AdManager.Instance.ShowAdMobInterstitial();
	 }
	void Update () {

	}
}
