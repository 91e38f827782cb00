/*
 * Runs a board-assembly step: the paper spins in, an arm picks up the ludo sheet and lays it on
 * the paper, then eight items pop in and are made draggable one at a time. objCount, advanced by
 * each dragObjs call, picks which item is live. After the eighth item, the ninth call pops in
 * sixteen more items, then the border and the next control. All stages link through method names
 * given to iTween's "oncomplete", so any rename must match those strings. dragObjs is public, so
 * other components can advance the sequence.
 */
using UnityEngine;

public class ObjectPlacementLevel : MonoBehaviour {
	
	int objCount;//to track how many objs have been placed over board
	
	void Start ()
	{
		objCount=0;
		iTween.MoveTo (GameObject.Find("paper"), iTween.Hash("x",0f,"y",-0.22f,"islocal",true,"time",1f,"easetype",iTween.EaseType.easeInOutBounce,"oncomplete","armRotates","oncompletetarget",this.gameObject));
		iTween.RotateTo (GameObject.Find("paper"), iTween.Hash("z",-1080f,"time",1f,"easetype",iTween.EaseType.linear));
	}
	
	void armRotates ()
	{
		iTween.RotateTo (GameObject.Find("arm"), iTween.Hash("z",26f,"time",1f,"easetype",iTween.EaseType.linear,"oncomplete","paperGrabs","oncompletetarget",this.gameObject));
	}
	
	void paperGrabs ()
	{
		// Parenting the sheet to the arm at a fixed local offset makes it follow the arm's
		// rotation from 26 to -67.91 degrees.
		GameObject.Find("ludopaper").transform.parent=GameObject.Find("arm").transform;
		GameObject.Find("ludopaper").transform.localPosition=new Vector3(-2.02f,4.36f,0f);
		
		GameObject.Find("task3").GetComponent<AudioSource>().Play();
		
		iTween.RotateTo (GameObject.Find("arm"), iTween.Hash("z",-67.91f,"time",1f,"easetype",iTween.EaseType.linear,"oncomplete","paperBoard","oncompletetarget",this.gameObject));
	}
	
	void paperBoard ()
	{
		GameObject.Find("task2").GetComponent<AudioSource>().Play();
		
		// Setting the parent keeps the sheet's world position; zeroing the local rotation then
		// squares it with the paper before paperSet slides it to the paper's local origin.
		GameObject.Find("ludopaper").transform.parent=GameObject.Find("paper").transform;
		GameObject.Find("ludopaper").transform.localRotation=Quaternion.Euler(0f,0f,0f);
		iTween.RotateTo (GameObject.Find("arm"), iTween.Hash("z",0f,"time",1f,"easetype",iTween.EaseType.linear,"oncomplete","paperSet","oncompletetarget",this.gameObject));
	}
	
	void paperSet ()
	{
		iTween.MoveTo (GameObject.Find("ludopaper"), iTween.Hash("x",0f,"y",0f,"islocal",true,"time",1f,"easetype",iTween.EaseType.easeOutBack,"oncomplete","armOut","oncompletetarget",this.gameObject));
	}
	
	void armOut ()
	{
		// The arm leaves only after the sheet is seated, and its arrival starts the item pop-in.
		iTween.MoveTo (GameObject.Find("arm"), iTween.Hash("x",-3.38f,"y",-5.13f,"islocal",true,"time",1f,"easetype",iTween.EaseType.linear,"oncomplete","objs","oncompletetarget",this.gameObject));
	}
	
	void objs ()
	{
		// The items are staggered 0.3 s apart (0.2 s for the last), so item8 finishes last, at 2.8
		// s, and its completion makes the first dragObjs call.
		iTween.ScaleTo (GameObject.Find("item1"), iTween.Hash("x",1f,"y",1f,"delay",0.1f,"islocal",true,"time",0.7f,"easetype",iTween.EaseType.easeOutElastic));
		iTween.ScaleTo (GameObject.Find("item2"), iTween.Hash("x",1f,"y",1f,"delay",0.4f,"islocal",true,"time",0.7f,"easetype",iTween.EaseType.easeOutElastic));
		iTween.ScaleTo (GameObject.Find("item3"), iTween.Hash("x",1f,"y",1f,"delay",0.7f,"islocal",true,"time",0.7f,"easetype",iTween.EaseType.easeOutElastic));
		iTween.ScaleTo (GameObject.Find("item4"), iTween.Hash("x",1f,"y",1f,"delay",1f,"islocal",true,"time",0.7f,"easetype",iTween.EaseType.easeOutElastic));
		iTween.ScaleTo (GameObject.Find("item5"), iTween.Hash("x",1f,"y",1f,"delay",1.3f,"islocal",true,"time",0.7f,"easetype",iTween.EaseType.easeOutElastic));
		iTween.ScaleTo (GameObject.Find("item6"), iTween.Hash("x",1f,"y",1f,"delay",1.6f,"islocal",true,"time",0.7f,"easetype",iTween.EaseType.easeOutElastic));
		iTween.ScaleTo (GameObject.Find("item7"), iTween.Hash("x",1f,"y",1f,"delay",1.9f,"islocal",true,"time",0.7f,"easetype",iTween.EaseType.easeOutElastic));
		iTween.ScaleTo (GameObject.Find("item8"), iTween.Hash("x",1f,"y",1f,"delay",2.1f,"islocal",true,"time",0.7f,"easetype",iTween.EaseType.easeOutElastic,"oncomplete","dragObjs","oncompletetarget",this.gameObject));
	}

	public void dragObjs () // inbuilt drag code
	{
		// Trace: calls 1 to 8 set objCount to 1..8 and arm item1..item8 in turn; the ninth call
		// gives 9 and takes the first branch.
		objCount++;
		
		if (objCount>8)
		{
			// Delays run from 0 to 4.1 s, so item24a finishes last, at 4.8 s, and carries the
			// callback to shwboard.
			iTween.ScaleTo (GameObject.Find("item9a"), iTween.Hash("x",1f,"y",1f,"delay",0f,"islocal",true,"time",0.7f,"easetype",iTween.EaseType.easeOutElastic));
			iTween.ScaleTo (GameObject.Find("item10a"), iTween.Hash("x",1f,"y",1f,"delay",0.1f,"islocal",true,"time",0.7f,"easetype",iTween.EaseType.easeOutElastic));
			iTween.ScaleTo (GameObject.Find("item11a"), iTween.Hash("x",1f,"y",1f,"delay",0.4f,"islocal",true,"time",0.7f,"easetype",iTween.EaseType.easeOutElastic));
			iTween.ScaleTo (GameObject.Find("item12a"), iTween.Hash("x",1f,"y",1f,"delay",0.7f,"islocal",true,"time",0.7f,"easetype",iTween.EaseType.easeOutElastic));
			iTween.ScaleTo (GameObject.Find("item13a"), iTween.Hash("x",1f,"y",1f,"delay",1f,"islocal",true,"time",0.7f,"easetype",iTween.EaseType.easeOutElastic));
			iTween.ScaleTo (GameObject.Find("item14a"), iTween.Hash("x",1f,"y",1f,"delay",1.3f,"islocal",true,"time",0.7f,"easetype",iTween.EaseType.easeOutElastic));
			iTween.ScaleTo (GameObject.Find("item15a"), iTween.Hash("x",1f,"y",1f,"delay",1.6f,"islocal",true,"time",0.7f,"easetype",iTween.EaseType.easeOutElastic));
			iTween.ScaleTo (GameObject.Find("item16a"), iTween.Hash("x",1f,"y",1f,"delay",1.9f,"islocal",true,"time",0.7f,"easetype",iTween.EaseType.easeOutElastic));
			iTween.ScaleTo (GameObject.Find("item17a"), iTween.Hash("x",1f,"y",1f,"delay",2.2f,"islocal",true,"time",0.7f,"easetype",iTween.EaseType.easeOutElastic));
			iTween.ScaleTo (GameObject.Find("item18a"), iTween.Hash("x",1f,"y",1f,"delay",2.5f,"islocal",true,"time",0.7f,"easetype",iTween.EaseType.easeOutElastic));
			iTween.ScaleTo (GameObject.Find("item19a"), iTween.Hash("x",1f,"y",1f,"delay",2.8f,"islocal",true,"time",0.7f,"easetype",iTween.EaseType.easeOutElastic));
			iTween.ScaleTo (GameObject.Find("item20a"), iTween.Hash("x",1f,"y",1f,"delay",3.1f,"islocal",true,"time",0.7f,"easetype",iTween.EaseType.easeOutElastic));
			iTween.ScaleTo (GameObject.Find("item21a"), iTween.Hash("x",1f,"y",1f,"delay",3.4f,"islocal",true,"time",0.7f,"easetype",iTween.EaseType.easeOutElastic));
			iTween.ScaleTo (GameObject.Find("item22a"), iTween.Hash("x",1f,"y",1f,"delay",3.7f,"islocal",true,"time",0.7f,"easetype",iTween.EaseType.easeOutElastic));
			iTween.ScaleTo (GameObject.Find("item23a"), iTween.Hash("x",1f,"y",1f,"delay",4f,"islocal",true,"time",0.7f,"easetype",iTween.EaseType.easeOutElastic));
			iTween.ScaleTo (GameObject.Find("item24a"), iTween.Hash("x",1f,"y",1f,"delay",4.1f,"islocal",true,"time",0.7f,"easetype",iTween.EaseType.easeOutElastic,"oncomplete","shwboard","oncompletetarget",this.gameObject));
		}
		else 
		{
			// Only the current item gets s15_drag, and a looping pulse to scale 1.1 and back marks
			// it as the one to move.
			GameObject.Find("item"+objCount).AddComponent<s15_drag>();
			iTween.ScaleTo(GameObject.Find("item"+objCount),iTween.Hash("x",1.1f,"y",1.1f,"islocal",true,"time",0.5f,"easetype",iTween.EaseType.easeOutSine,"looptype",iTween.LoopType.pingPong));
		}
	}
	
	void shwboard ()
	{
		// The border pops in after the extra items, and its completion brings in the next control.
		iTween.ScaleTo (GameObject.Find("border"), iTween.Hash("x",1f,"y",1f,"islocal",true,"time",0.7f,"easetype",iTween.EaseType.easeOutElastic,"oncomplete","shwnext","oncompletetarget",this.gameObject));
	}
	
	void shwnext ()
	{
		// The next control's slide ends in nextEffect, which attaches LeftArrowEffect only once
		// the control is in place.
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
		// Loads scene index 16; unlike GlueLevel, no interstitial is requested here.
		Application.LoadLevel(16);
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
}
