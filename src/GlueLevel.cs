/*
 * Runs the glue step: the paper drops in while spinning three turns, then the glue slides in and
 * receives s14_drag and ScaleBtnEffect. The public glueOut sends the glue away and, once it
 * arrives, reveals the next control. The stages are chained by method names given to iTween's
 * "oncomplete".
 */
using UnityEngine;

public class GlueLevel : MonoBehaviour {
	
	void Start ()
	{
		iTween.MoveTo (GameObject.Find("paper"), iTween.Hash("x",0f,"y",-0.22f,"islocal",true,"time",1f,"easetype",iTween.EaseType.easeInOutBounce,"oncomplete","glueIn","oncompletetarget",this.gameObject));
		iTween.RotateTo (GameObject.Find("paper"), iTween.Hash("z",-1080f,"time",1f,"easetype",iTween.EaseType.linear));
	}
	
	void glueIn ()
	{
		iTween.MoveTo (GameObject.Find("glue"), iTween.Hash("x",3.62f,"y",-0.07f,"islocal",true,"time",1f,"easetype",iTween.EaseType.easeOutBack,"oncomplete","dragGlue","oncompletetarget",this.gameObject));
	}
	
	void dragGlue() // inbuilt drag code
	{
		GameObject.Find("glue").AddComponent<s14_drag>();
		GameObject.Find("glue").AddComponent<ScaleBtnEffect>();
	}
	
	public void glueOut ()
	{
		// x 6.53 moves the glue past its in-position of 3.62, and the next control appears only
		// after the glue arrives there.
		iTween.MoveTo (GameObject.Find("glue"), iTween.Hash("x",6.53f,"y",-0.07f,"islocal",true,"time",1f,"easetype",iTween.EaseType.easeInOutElastic,"oncomplete","shwnext","oncompletetarget",this.gameObject));
	}
	
	void shwnext ()
	{
		iTween.MoveTo (GameObject.Find("next"), iTween.Hash("x",3.92f,"y",-0.38f,"islocal",true,"time",1f,"easetype",iTween.EaseType.easeInOutBounce,"oncomplete","nextEffect","oncompletetarget",this.gameObject));
		
		GameObject.Find("finaltask").GetComponent<ParticleSystem>().Play();
		GameObject.Find("finaltask").GetComponent<AudioSource>().Play();
	}
	
	void nextEffect ()
	{
		GameObject.Find("next").AddComponent<LeftArrowEffect>();
	}
	
	void next () //called from LeftArrowEffect.cs
	{
		AdManager.Instance.ShowAdMobInterstitial();
		// An interstitial is requested before scene index 15 loads.
		Application.LoadLevel(15);
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
}
