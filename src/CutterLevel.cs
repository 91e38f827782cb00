/*
 * Drives a paper-cutting step: the paper spins in, two rulers slide in, and the cutter arrives and
 * is made draggable. A shared GameManager flag marks which of the two cuts is armed. The public
 * methods reposCutter and moveOutCutter animate a cut with a timed sound. The first returns the
 * cutter for a second drag; the second sends the cutter and rulers away, drops the two scrap
 * pieces and shows the next control. The stages are linked by method names passed to iTween's
 * "oncomplete".
 */
using UnityEngine;

public class CutterLevel : MonoBehaviour {
	
	int cutterCount;//to track how many times cutter is switched
	
	void Start ()
	{
		// rect1 and rect2 live on the shared GameManager instance; clearing them here makes this
		// scene start with neither cut armed.
		GameManager.Instance.rect1=false;
		GameManager.Instance.rect2=false;
		
		cutterCount=0;
		
		iTween.MoveTo (GameObject.Find("paper"), iTween.Hash("x",0f,"y",-0.22f,"islocal",true,"time",1f,"easetype",iTween.EaseType.easeInOutBounce,"oncomplete","showrulers","oncompletetarget",this.gameObject));
		// -1080 degrees is three full turns, done in the same second as the drop, and it ends at
		// the same orientation as zero.
		iTween.RotateTo (GameObject.Find("paper"), iTween.Hash("z",-1080f,"time",1f,"easetype",iTween.EaseType.linear));
	}
	
	void showrulers ()
	{
		iTween.MoveTo (GameObject.Find("ruller1"), iTween.Hash("x",3.79f,"y",0f,"delay",0.1f,"islocal",true,"time",1f,"easetype",iTween.EaseType.easeOutBack));
		iTween.MoveTo (GameObject.Find("ruller2"), iTween.Hash("x",-3.79f,"y",0f,"delay",0.3f,"islocal",true,"time",1f,"easetype",iTween.EaseType.easeOutBack,"oncomplete","cutterIn","oncompletetarget",this.gameObject));
	}
	
	void cutterIn()
	{		
		iTween.MoveTo (GameObject.Find("cutter"), iTween.Hash("x",-0.72f,"y",-0.77f,"islocal",true,"time",1f,"easetype",iTween.EaseType.easeInOutBack,"oncomplete","dragCutter","oncompletetarget",this.gameObject));
	}
	
	void dragCutter() // inbuilt drag code
	{
		// The first call (from cutterIn) makes the count 1 and sets rect1; the second (from
		// cutterpos1 after reposCutter) makes it 2 and sets rect2.
		cutterCount++;
		
		if (cutterCount>1)
		{
			GameObject.Find("cutter").AddComponent<s13_drag>();
			// The scale is reset to 1 before ScaleBtnEffect is added.
			GameObject.Find("cutter").transform.localScale=new Vector3(1f,1f,1f);
			GameObject.Find("cutter").AddComponent<ScaleBtnEffect>();
			
			GameManager.Instance.rect2=true;
		}
		else
		{
			GameObject.Find("cutter").AddComponent<s13_drag>();
			GameObject.Find("cutter").transform.localScale=new Vector3(1f,1f,1f);
			GameObject.Find("cutter").AddComponent<ScaleBtnEffect>();
			
			GameManager.Instance.rect1=true;
		}
	}
	
	public void reposCutter ()
	{
		iTween.MoveTo (GameObject.Find("cutter"), iTween.Hash("x",2.07f,"y",-2.24f,"islocal",true,"delay",0.1f,"time",0.7f,"easetype",iTween.EaseType.linear,"oncomplete","cutterpos1","oncompletetarget",this.gameObject));
		// The sound starts 0.15 s after the call, 0.05 s into the move, and cutterpos1 stops it
		// when the move ends at 0.8 s.
		Invoke ("play_sound",0.15f);
	}
	
	void play_sound ()
	{
		GameObject.Find("papercutsound").GetComponent<AudioSource>().Play();
	}
	
	void cutterpos1 ()
	{
		GameObject.Find("papercutsound").GetComponent<AudioSource>().Stop();
		// Returns the cutter to the same spot cutterIn used, and dragCutter runs again to arm the
		// second cut.
		iTween.MoveTo (GameObject.Find("cutter"), iTween.Hash("x",-0.72f,"y",-0.77f,"islocal",true,"time",1f,"easetype",iTween.EaseType.easeInOutElastic,"oncomplete","dragCutter","oncompletetarget",this.gameObject));
	}
	
	/// <summary>
	/// Has the same timing and sound as reposCutter but ends in cutterOut, which leads into the
	/// exit sequence instead of another drag.
	/// </summary>
	public void moveOutCutter ()
	{
		iTween.MoveTo (GameObject.Find("cutter"), iTween.Hash("x",-2.1f,"y",-2.24f,"islocal",true,"delay",0.1f,"time",0.7f,"easetype",iTween.EaseType.linear,"oncomplete","cutterOut","oncompletetarget",this.gameObject));
		Invoke ("play_sound",0.15f);
	}
	
	void cutterOut ()
	{
		GameObject.Find("papercutsound").GetComponent<AudioSource>().Stop();
		// After the sound stops, waits 0.5 s and then drops the cutter off-screen before the
		// rulers leave.
		iTween.MoveTo (GameObject.Find("cutter"), iTween.Hash("x",-0.66f,"y",-3.89f,"islocal",true,"delay",0.5f,"time",1f,"easetype",iTween.EaseType.linear,"oncomplete","rullersOut","oncompletetarget",this.gameObject));
	}
	
	void rullersOut ()
	{
		// The rulers go out to ±7.35, past their resting ±3.79; ruller2 starts later, finishes
		// last and triggers wastage.
		iTween.MoveTo (GameObject.Find("ruller1"), iTween.Hash("x",7.35f,"y",0f,"delay",0.1f,"islocal",true,"time",1f,"easetype",iTween.EaseType.easeOutBack));
		iTween.MoveTo (GameObject.Find("ruller2"), iTween.Hash("x",-7.35f,"y",0f,"delay",0.3f,"islocal",true,"time",1f,"easetype",iTween.EaseType.easeOutBack,"oncomplete","wastage","oncompletetarget",this.gameObject));
	}
	
	void wastage ()
	{
		GameObject.Find("task").GetComponent<ParticleSystem>().Play();
		GameObject.Find("task").GetComponent<AudioSource>().Play();
		
		// The scrap pieces "right" and "left" fall to y -5.87; "left" starts later, and its
		// completion shows the next control.
		iTween.MoveTo (GameObject.Find("right"), iTween.Hash("x",2.63f,"y",-5.87f,"delay",0.1f,"islocal",true,"time",1f,"easetype",iTween.EaseType.easeOutBack));
		iTween.MoveTo (GameObject.Find("left"), iTween.Hash("x",-2.63f,"y",-5.87f,"delay",0.3f,"islocal",true,"time",1f,"easetype",iTween.EaseType.easeOutBack,"oncomplete","shwnext","oncompletetarget",this.gameObject));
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
		Application.LoadLevel(14);
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
}
