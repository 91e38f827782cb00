/*
 * Runs a melting step. A caption appears and shrinks away, the props pop in, and the valve button
 * is enabled. Tapping the valve lights the flame and brings a spoon in, which is then left
 * draggable. Each scoop goes through decrease and increase, which grow and shrink the plastic and
 * step two sprite counters, and filling returns the spoon to dragSpoon for the next round. After
 * the fourth scoop the spoon leaves and a coroutine cross-fades the mix into the ready plastic
 * before revealing the next button, which plays an ad and loads scene 11.
 */
using UnityEngine;
using System.Collections;

public class MeltingPlasticController: MonoBehaviour {

	/// <summary>
	/// inc counts down and picks the mix sprite "m"+inc; dec counts up once per scoop and picks the
	/// material sprite "m"+dec.
	/// </summary>
	int inc;	
	int dec;	

	void Start () {
		inc=5;
		dec=0;
		GameManager.Instance.rect1=false;
		GameManager.Instance.rect2=false;
		GameObject.Find("valve").GetComponent<tk2dButton>().enabled=false;						
		
		iTween.MoveTo(GameObject.Find("text"),iTween.Hash("x",0f,"y",0f,"islocal",true,"time",1.0f,"easetype",iTween.EaseType.easeInOutBack,"oncomplete","textOut","oncompletetarget",gameObject));

	}
	
	void textOut () 
	{
	iTween.ScaleTo(GameObject.Find("text"),iTween.Hash("x",0f,"y",0f,"delay",1.3f,"islocal",true,"time",1.0f,"easetype",iTween.EaseType.easeInOutElastic,"oncomplete","showItems","oncompletetarget",gameObject));
	}		

	void showItems () 
	{
		iTween.ScaleTo(GameObject.Find("cylinder"),iTween.Hash("x",1f,"y",1f,"delay",0.1f,"islocal",true,"time",1.0f,"easetype",iTween.EaseType.easeOutElastic));			
		iTween.ScaleTo(GameObject.Find("stones"),iTween.Hash("x",1f,"y",1f,"delay",0.4f,"islocal",true,"time",1.0f,"easetype",iTween.EaseType.easeOutElastic));			
		iTween.ScaleTo(GameObject.Find("bowl"),iTween.Hash("x",1f,"y",1f,"delay",0.7f,"islocal",true,"time",1.0f,"easetype",iTween.EaseType.easeOutElastic));			
		iTween.ScaleTo(GameObject.Find("bag"),iTween.Hash("x",1f,"y",1f,"delay",1f,"islocal",true,"time",1.0f,"easetype",iTween.EaseType.easeOutElastic,"oncomplete","cylinder","oncompletetarget",gameObject));	
	}		

	void cylinder()
	{
		GameObject.Find("arrw").GetComponent<tk2dSprite>().color=new Color(1f,1f,1f,1f);
		GameObject.Find("valve").GetComponent<tk2dButton>().enabled=true;				
	}

	void Valve()
	{	
		GameObject.Find("arrw").GetComponent<tk2dSprite>().color=new Color(1f,1f,1f,0f);
		GameObject.Find("valve").GetComponent<tk2dButton>().enabled=false;						
		iTween.RotateTo(GameObject.Find("valve"),iTween.Hash("z",-1080f,"islocal",true,"time",0.8f,"easetype",iTween.EaseType.linear,"oncomplete","spoonIn","oncompletetarget",gameObject));			
	}
	
	void spoonIn()
	{
		GameObject.Find("flame").GetComponent<ParticleSystem>().Play();
		iTween.MoveTo(GameObject.Find("spoon"),iTween.Hash("x",-3.77f,"y",0.84f,"islocal",true,"time",1f,"easetype",iTween.EaseType.easeInOutBack,"oncomplete","dragSpoon","oncompletetarget",gameObject));
	}

	/// <summary>
	/// Reached first from spoonIn and then after every filling. Trace: inc goes 5 to 4 with dec at
	/// 0, so the spoon becomes draggable. After four decrease calls dec is 4, so the fifth entry
	/// (inc 0) sends the spoon away to melting instead.
	/// </summary>
	void dragSpoon()
	{	
		inc--;
		if(dec>3){
		GameObject.Find("plastp").GetComponent<ParticleSystem>().Stop();
		iTween.MoveTo(GameObject.Find("spoon"),iTween.Hash("x",-6.76f,"y",0.98f,"islocal",true,"time",0.7f,"easetype",iTween.EaseType.easeInOutElastic,"oncomplete","melting","oncompletetarget",gameObject));	
		}else{
		GameObject.Find("spoon").AddComponent<s10_drag>();
		GameObject.Find("spoon").transform.localScale= new Vector3(1f,1f,1f);
		GameObject.Find("spoon").AddComponent<ScaleBtnEffect>();
		GameManager.Instance.rect1=true;
		}
	}

	
	/// <summary>
	/// Public and not called within this class. Each call advances dec, so the fourth call is what
	/// lets dragSpoon finish.
	/// </summary>
	public void decrease () 
	{	
		dec++;
		GameObject.Find("material").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("material").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("m"+dec));
		iTween.ScaleTo(GameObject.Find("plastic"),iTween.Hash("x",1f,"y",1f,"islocal",true,"time",1.0f,"easetype",iTween.EaseType.easeOutElastic,"oncomplete","","oncompletetarget",gameObject));			
	}

	/// <summary>
	/// Shrinks the plastic to zero over 1.2 s while particles play, then hands off to filling;
	/// decrease is what grows the plastic back.
	/// </summary>
	public void increase () 
	{
		GameObject.Find("plastp").GetComponent<ParticleSystem>().Play();
		iTween.ScaleTo(GameObject.Find("plastic"),iTween.Hash("x",0f,"y",0f,"islocal",true,"time",1.2f,"easetype",iTween.EaseType.linear,"oncomplete","filling","oncompletetarget",gameObject));			
	}

	void filling()
	{
		GameObject.Find("task").GetComponent<ParticleSystem>().Play();
		GameObject.Find("task").GetComponent<AudioSource>().Play();								
		GameObject.Find("mix").GetComponent<tk2dSprite>().color=new Color(1f,1f,1f,1f);
		GameObject.Find("plastp").GetComponent<ParticleSystem>().Stop();
		iTween.MoveTo(GameObject.Find("spoon"),iTween.Hash("x",-3.77f,"y",0.84f,"delay",0.5f,"islocal",true,"time",0.7f,"easetype",iTween.EaseType.easeInOutElastic,"oncomplete","dragSpoon","oncompletetarget",gameObject));			
		// Uses inc before the next dragSpoon lowers it, so over the four scoops the mix sprite
		// steps m4, m3, m2, m1 while decrease shows m1 to m4.
		GameObject.Find("mix").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("mix").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("m"+inc));
	}

	void melting () 
	{
		StartCoroutine(plastic());
	}
	
	IEnumerator plastic()
	{
		yield return new WaitForSeconds(0.5f);

		// mix starts at alpha 1 from filling. Fading 0.02 every 0.05 s takes about 50 steps,
		// roughly 2.5 s, and readyplastic brightens by the same amount each step.
		while(GameObject.Find("mix").GetComponent<tk2dSprite>().color.a>0f)
		{
			GameObject.Find("mix").GetComponent<tk2dSprite>().color=new Color(1f,1f,1f,GameObject.Find("mix").GetComponent<tk2dSprite>().color.a-0.02f);
			GameObject.Find("readyplastic").GetComponent<tk2dSprite>().color=new Color(1f,1f,1f,GameObject.Find("readyplastic").GetComponent<tk2dSprite>().color.a+0.02f);
		yield return new WaitForSeconds(0.05f);
		}
		Debug.Log("done");
		GameObject.Find("readyplastic").GetComponent<tk2dSpriteAnimator>().Play();
		
		iTween.MoveTo(GameObject.Find("next"),iTween.Hash("x",3.52f,"y",1.02f,"delay",0.5f,"islocal",true,"time",1.0f,"easetype",iTween.EaseType.easeInOutBounce,"oncomplete","nextEffect","oncompletetarget",gameObject));	
		GameObject.Find("finaltask").GetComponent<ParticleSystem>().Play();
		GameObject.Find("finaltask").GetComponent<AudioSource>().Play();													
	}
	
	void nextEffect()
	{
		GameObject.Find("next").AddComponent<LeftArrowEffect>();
	}

	void next()
	{
		HeyZapAdscCall.Instance.ShowUnityAd();
		Application.LoadLevel(11);
	}
	
	void Update () 
	{
		
	}
}
