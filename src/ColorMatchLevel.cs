/*
 * Runs a colour-matching step as a chain of iTween callbacks: four colour pieces slide in, a
 * conveyor of boxes arrives, and the player presses four buttons to colour each box. Once all four
 * boxes are coloured, the boxes leave and the "next" control appears. Each stage starts the next
 * one by naming a method in "oncomplete", so those method names must stay in step with the
 * strings. State lives in five flags: one per box, set by color1 to color4, and checkAll, which
 * stops Update from repeating the exit sequence. The buttons stay disabled from Start until the
 * boxes stop in pressBtns.
 */
using UnityEngine;

public class ColorMatchLevel : MonoBehaviour
{
	/// <summary>
	/// btnCheckN becomes true once box N is coloured; checkAll latches as soon as the exit sequence
	/// has started.
	/// </summary>
	bool btnCheck1,btnCheck2,btnCheck3,btnCheck4,checkAll;
	
	void Start ()
	{
		btnCheck1=false;
		btnCheck2=false;
		btnCheck3=false;
		btnCheck4=false;
		checkAll=false;
		
		iTween.MoveTo (GameObject.Find("color1"), iTween.Hash("x",-3.37f,"y",2.27f,"islocal",true,"delay",0.1f,"time",1f,"easetype",iTween.EaseType.easeOutBack));
		iTween.MoveTo (GameObject.Find("color2"), iTween.Hash("x",-1.04f,"y",2.27f,"islocal",true,"delay",0.4f,"time",1f,"easetype",iTween.EaseType.easeOutBack));
		iTween.MoveTo (GameObject.Find("color3"), iTween.Hash("x",1.24f,"y",2.27f,"islocal",true,"delay",0.7f,"time",1f,"easetype",iTween.EaseType.easeOutBack));
		// With delays of 0.1 to 1.0 s and 1 s tweens, color4 finishes last, at 2.0 s, so only its
		// completion starts showBoxes.
		iTween.MoveTo (GameObject.Find("color4"), iTween.Hash("x",3.61f,"y",2.27f,"islocal",true,"delay",1f,"time",1f,"easetype",iTween.EaseType.easeOutBack,"oncomplete","showBoxes","oncompletetarget",this.gameObject));
		
		for (int i=1;i<=4;i++)//disable btns initially
		{
			GameObject.Find("btn"+i).GetComponent<tk2dButton>().enabled=false;
		}
	}
	
	void showBoxes ()
	{
		GameObject.Find("belt").GetComponent<tk2dSpriteAnimator>().Play();
		for (int i=1;i<=5;i++)
		{
			// -1080 is three full turns per 2 s cycle, looped until iTween.Stop is called in
			// pressBtns or shwnext.
			iTween.RotateTo (GameObject.Find("circle"+i), iTween.Hash("z",-1080f,"time",2f,"easetype",iTween.EaseType.linear,"looptype",iTween.LoopType.loop));
		}
		
		iTween.MoveTo (GameObject.Find("boxes"), iTween.Hash("x",0.11f,"y",-1.26f,"islocal",true,"time",2f,"easetype",iTween.EaseType.linear,"oncomplete","pressBtns","oncompletetarget",this.gameObject));
	}
	
	void pressBtns ()
	{
		// Stops the belt and wheels started in showBoxes so the conveyor stands still while the
		// player presses.
		GameObject.Find("belt").GetComponent<tk2dSpriteAnimator>().Stop();
		
		for (int i=1;i<=5;i++)
		{
			iTween.Stop(GameObject.Find("circle"+i));
		}
		
		for (int i=1;i<=4;i++)//enable & show arrows for buttons
		{
			// Full alpha shows the arrow hint; Btns sets it back to zero.
			GameObject.Find("arrw"+i).GetComponent<tk2dSprite>().color=new Color(1f,1f,1f,1f);
			GameObject.Find("btn"+i).GetComponent<tk2dButton>().enabled=true;
		}
	}
	
	void Btns (int num)
	{
		// Disabling the pressed button and hiding its arrow makes each button usable once, so a
		// press sets each box flag at most once.
		GameObject.Find("btn"+num).GetComponent<tk2dButton>().enabled=false;
		GameObject.Find("arrw"+num).GetComponent<tk2dSprite>().color=new Color(1f,1f,1f,0f);
		
		// Only num 1 to 4 start a colour move: that colour piece drops to y 0.88, and on arrival
		// the matching colorN is called.
		if (num==1)
		{
				iTween.MoveTo (GameObject.Find("color1"), iTween.Hash("x",-3.37f,"y",0.88f,"delay",0.1f,"time",1f,"easetype",iTween.EaseType.easeOutBack,"oncomplete","color1","oncompletetarget",this.gameObject));
		}
		
		if (num==2)
		{
				iTween.MoveTo (GameObject.Find("color2"), iTween.Hash("x",-1.04f,"y",0.88f,"delay",0.1f,"time",1f,"easetype",iTween.EaseType.easeOutBack,"oncomplete","color2","oncompletetarget",this.gameObject));
		}
		
		if (num==3)
		{
				iTween.MoveTo (GameObject.Find("color3"), iTween.Hash("x",1.24f,"y",0.88f,"delay",0.1f,"time",1f,"easetype",iTween.EaseType.easeOutBack,"oncomplete","color3","oncompletetarget",this.gameObject));
		}
		
		if (num==4)
		{
				iTween.MoveTo (GameObject.Find("color4"), iTween.Hash("x",3.61f,"y",0.88f,"delay",0.1f,"time",1f,"easetype",iTween.EaseType.easeOutBack,"oncomplete","color4","oncompletetarget",this.gameObject));
		}
	}
	
	void color1()
	{
	// Swaps box1's sprite to "arrows1" from its own collection, marks the box done, then sends the
	// colour piece back up to its resting y of 2.27.
	GameObject.Find("box1").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("box1").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("arrows1"));
	btnCheck1=true;
	
	iTween.MoveTo (GameObject.Find("color1"), iTween.Hash("x",-3.37f,"y",2.27f,"delay",0.3f,"time",1f,"easetype",iTween.EaseType.easeOutBack));
	}
	
	void color2()
	{
	GameObject.Find("box2").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("box2").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("arrows2"));
	btnCheck2=true;
	
	iTween.MoveTo (GameObject.Find("color2"), iTween.Hash("x",-1.04f,"y",2.27f,"delay",0.3f,"time",1f,"easetype",iTween.EaseType.easeOutBack));
	}
	
	void color3()
	{
	GameObject.Find("box3").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("box3").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("arrows3"));
	btnCheck3=true;
	
	iTween.MoveTo (GameObject.Find("color3"), iTween.Hash("x",1.24f,"y",2.27f,"delay",0.3f,"time",1f,"easetype",iTween.EaseType.easeOutBack));
	}
	
	void color4()
	{
	GameObject.Find("box4").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("box4").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("arrows4"));
	btnCheck4=true;
	
	iTween.MoveTo (GameObject.Find("color4"), iTween.Hash("x",3.61f,"y",2.27f,"delay",0.3f,"time",1f,"easetype",iTween.EaseType.easeOutBack));
	}
	
	void shwnext ()
	{
		// Stops the belt and wheels that Update restarted before the next control slides in.
		GameObject.Find("belt").GetComponent<tk2dSpriteAnimator>().Stop();
		
		for (int i=1;i<=5;i++)
		{
			iTween.Stop(GameObject.Find("circle"+i));
		}
		
		iTween.MoveTo (GameObject.Find("next"), iTween.Hash("x",3.67f,"y",-1.16f,"time",1f,"easetype",iTween.EaseType.easeInOutBounce,"oncomplete","nextEffect","oncompletetarget",this.gameObject));
		
		GameObject.Find("finaltask").GetComponent<ParticleSystem>().Play();
		GameObject.Find("finaltask").GetComponent<AudioSource>().Play();
	}
	
	void nextEffect ()
	{
		// LeftArrowEffect is attached only after the next control has finished sliding in.
		GameObject.Find("next").AddComponent<LeftArrowEffect>();
	}
	
	void next ()
	{
		Application.LoadLevel(4);
	}
	
	void Update ()
	{
		// Polled every frame; once all four boxes are done, this block runs a single time because
		// checkAll is set at its end.
		if (btnCheck1 && btnCheck2 && btnCheck3 && btnCheck4 && checkAll==false)
		{
			GameObject.Find("belt").GetComponent<tk2dSpriteAnimator>().Play();
			for (int i=1;i<=5;i++)
			{
			iTween.RotateTo (GameObject.Find("circle"+i), iTween.Hash("z",-1080f,"time",2f,"easetype",iTween.EaseType.linear,"looptype",iTween.LoopType.loop));
			}
			
			GameObject.Find("task").GetComponent<ParticleSystem>().Play();
			GameObject.Find("task").GetComponent<AudioSource>().Play();
			
			// The boxes wait 0.5 s, then take 2 s to leave to x 9.93, and only then does shwnext
			// run.
			iTween.MoveTo (GameObject.Find("boxes"), iTween.Hash("x",9.93f,"y",-1.26f,"delay",0.5f,"time",2f,"easetype",iTween.EaseType.linear,"oncomplete","shwnext","oncompletetarget",this.gameObject));
			checkAll=true;
		}
	}
}
