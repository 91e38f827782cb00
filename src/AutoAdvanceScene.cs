/*
 * Two seconds after the scene starts, slides the "next" control in with a bounce and plays the
 * "finaltask" particles and sound, then attaches LeftArrowEffect to it. next requests an
 * interstitial and loads scene index 3.
 */
using UnityEngine;

public class AutoAdvanceScene : MonoBehaviour {
	
	void Start ()
	{
		Invoke ("shwnext",2f);
	}
	
	void shwnext ()
	{
		// nextEffect is reached only by its name in "oncomplete", so renaming it breaks the chain.
		iTween.MoveTo (GameObject.Find("next"), iTween.Hash("x",3.79f,"y",0.17f,"time",1f,"easetype",iTween.EaseType.easeInOutBounce,"oncomplete","nextEffect","oncompletetarget",this.gameObject));
		
		GameObject.Find("finaltask").GetComponent<ParticleSystem>().Play();
		GameObject.Find("finaltask").GetComponent<AudioSource>().Play();
	}
	
	void nextEffect ()
	{
		GameObject.Find("next").AddComponent<LeftArrowEffect>();
	}
	
	void next ()
	{
		AdManager.Instance.ShowAdMobInterstitial();
		Application.LoadLevel(3);
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
}
