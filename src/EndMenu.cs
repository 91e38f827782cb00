/*
 * Shows the closing screen: it requests an ad, drops the "ludo" object in, then pops the home and
 * rate buttons in one after the other. Once the buttons are in, the arm and head swing back and
 * forth and ButtonEffect is added to both buttons. home and rate each increment
 * GameManager.camCheck; home then loads scene 0, and rate opens a fixed URL.
 */
using UnityEngine;

public class EndMenu : MonoBehaviour {
	
	void Start ()
	{
		HeyZapAdscCall.Instance.ShowChartboostAd();
		
		iTween.MoveTo (GameObject.Find("ludo"), iTween.Hash("x",0f,"y",-0.44f,"islocal",true,"time",1f,"easetype",iTween.EaseType.easeOutBounce,"oncomplete","shwBtns","oncompletetarget",this.gameObject));
	}
	
	void shwBtns ()
	{
		iTween.ScaleTo (GameObject.Find("home"), iTween.Hash("x",1f,"y",1f,"delay",0.1f,"islocal",true,"time",0.7f,"easetype",iTween.EaseType.easeOutElastic));
		// rate starts 0.3 s after home, so its completion marks both buttons as fully in before
		// Btns runs.
		iTween.ScaleTo (GameObject.Find("rate"), iTween.Hash("x",1f,"y",1f,"delay",0.4f,"islocal",true,"time",0.7f,"easetype",iTween.EaseType.easeOutElastic,"oncomplete","Btns","oncompletetarget",this.gameObject));
	}
	
	void Btns ()
	{
		GameObject.Find("finaltask").GetComponent<ParticleSystem>().Play();
		GameObject.Find("finaltask").GetComponent<AudioSource>().Play();
		
		// Each angle is drawn once per scene from -15 to 15 degrees, and pingPong swings between
		// the start rotation and that angle every second.
		iTween.RotateTo (GameObject.Find("arm"), iTween.Hash("z",Random.Range(-15f,15f),"time",1f,"easetype",iTween.EaseType.linear,"looptype",iTween.LoopType.pingPong));
		iTween.RotateTo (GameObject.Find("head"), iTween.Hash("z",Random.Range(-15f,15f),"time",1f,"easetype",iTween.EaseType.linear,"looptype",iTween.LoopType.pingPong));
		GameObject.Find("home").AddComponent<ButtonEffect>();
		GameObject.Find("rate").AddComponent<ButtonEffect>();
	}
	
	void home ()
	{
		GameManager.Instance.camCheck++;
		// An interstitial is requested before scene index 0 loads; rate skips this.
		AdManager.Instance.ShowAdMobInterstitial();
		Application.LoadLevel(0);
	}
	
	void rate ()
	{
		GameManager.Instance.camCheck++;
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.ludo.king.factory");
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
}
