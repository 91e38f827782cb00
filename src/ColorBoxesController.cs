/*
 * Runs a box-colouring step on a conveyor. Four colour pieces drop into place, then the belt runs
 * and its wheels spin while the boxes roll in, after which each box's arrow and button are shown.
 * Pressing button n lowers colour n, paints box n when it arrives and raises the colour again,
 * setting that box's flag. Update watches the four flags and, once all are set, rolls the boxes
 * out and then reveals the next button, which loads scene 2. The steps are linked by iTween
 * oncomplete method names, which must keep matching the methods here.
 */
using UnityEngine;

public class ColorBoxesController: MonoBehaviour {

	/// <summary>
	/// Each flag is set only by the matching colorN callback after its colour has landed on the
	/// box, not by the button press itself.
	/// </summary>
	bool btnCheck1=false;
	bool btnCheck2=false;
	bool btnCheck3=false;
	bool btnCheck4=false;
	/// <summary>
	/// Latch that lets the finish sequence in Update start just once; without it, the tween and
	/// effects would restart every frame.
	/// </summary>
	bool checkAll=false;

	void Start () {
		btnCheck1=false;		
		btnCheck2=false;		
		btnCheck3=false;		
		btnCheck4=false;
		checkAll=false;		

		iTween.MoveTo(GameObject.Find("color1"),iTween.Hash("x",-3.37f,"y",2.27f,"islocal",true,"delay",0.1f,"time",1.0f,"easetype",iTween.EaseType.easeOutBack));		
		iTween.MoveTo(GameObject.Find("color2"),iTween.Hash("x",-1.04f,"y",2.27f,"islocal",true,"delay",0.4f,"time",1.0f,"easetype",iTween.EaseType.easeOutBack));		
		iTween.MoveTo(GameObject.Find("color3"),iTween.Hash("x",1.24f,"y",2.27f,"islocal",true,"delay",0.7f,"time",1.0f,"easetype",iTween.EaseType.easeOutBack));		
		iTween.MoveTo(GameObject.Find("color4"),iTween.Hash("x",3.61f,"y",2.27f,"islocal",true,"delay",1.0f,"time",1.0f,"easetype",iTween.EaseType.easeOutBack,"oncomplete","showBoxes","oncompletetarget",gameObject));	

		for(int i=1;i<=4;i++)
		{
			GameObject.Find("btn"+i).GetComponent<tk2dButton>().enabled=false;
		}
		
		
	}
	
	void showBoxes () 
	{
		GameObject.Find("belt").GetComponent<tk2dSpriteAnimator>().Play();
		
		for(int i=1;i<=5;i++)
		{
			// A looping rotation to -1080 over 2 s keeps each wheel turning until iTween.Stop is
			// called in pressBtns or shwnext.
			iTween.RotateTo(GameObject.Find("circle"+i),iTween.Hash("z",-1080f,"time",2f,"easetype",iTween.EaseType.linear,"looptype",iTween.LoopType.loop));
		}
		iTween.MoveTo(GameObject.Find("boxes"),iTween.Hash("x",0.11f,"y",-0.96f,"time",2f,"easetype",iTween.EaseType.linear,"oncomplete","pressBtns","oncompletetarget",gameObject));
	}
	
	void pressBtns()
	{
		GameObject.Find("belt").GetComponent<tk2dSpriteAnimator>().Stop();
		for(int i=1;i<=5;i++)
		{
			iTween.Stop(GameObject.Find("circle"+i));
		}

		for(int k=1;k<=4;k++)
		{
			GameObject.Find("arrw"+k).GetComponent<tk2dSprite>().color=new Color(1f,1f,1f,1f);
			GameObject.Find("btn"+k).GetComponent<tk2dButton>().enabled=true;						
		}
	}
	
	/// <summary>
	/// num must be 1 to 4, since every object is found by a name built from it. The button is
	/// disabled first, so one colour cannot be sent twice.
	/// </summary>
	void Btns(int num)
	{
		GameObject.Find("btn"+num).GetComponent<tk2dButton>().enabled=false;
		GameObject.Find("arrw"+num).GetComponent<tk2dSprite>().color=new Color(1f,1f,1f,0f);
		
		if(num==1)
		{
		// The oncomplete string matches the method color1, so each branch hands off to the colorN
		// method with the same number.
		iTween.MoveTo(GameObject.Find("color1"),iTween.Hash("x",-3.37f,"y",0.88f,"delay",0.1f,"time",1.0f,"easetype",iTween.EaseType.easeOutBack,"oncomplete","color1","oncompletetarget",gameObject));		
		}

		if(num==2)
		{
		iTween.MoveTo(GameObject.Find("color2"),iTween.Hash("x",-1.04f,"y",0.88f,"delay",0.1f,"time",1.0f,"easetype",iTween.EaseType.easeOutBack,"oncomplete","color2","oncompletetarget",gameObject));		
		}

		if(num==3)
		{
		iTween.MoveTo(GameObject.Find("color3"),iTween.Hash("x",1.24f,"y",0.88f,"delay",0.1f,"time",1.0f,"easetype",iTween.EaseType.easeOutBack,"oncomplete","color3","oncompletetarget",gameObject));		
		}

		if(num==4)
		{
		iTween.MoveTo(GameObject.Find("color4"),iTween.Hash("x",3.61f,"y",0.88f,"delay",0.1f,"time",1.0f,"easetype",iTween.EaseType.easeOutBack,"oncomplete","color4","oncompletetarget",gameObject));		
		}

	}

	void color1()
	{
		GameObject.Find("box1").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("box1").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("box1"));
		btnCheck1=true;
		iTween.MoveTo(GameObject.Find("color1"),iTween.Hash("x",-3.37f,"y",2.27f,"delay",0.3f,"time",1.0f,"easetype",iTween.EaseType.easeOutBack));		
	}

	void color2()
	{
		GameObject.Find("box2").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("box2").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("box2"));
		btnCheck2=true;
		iTween.MoveTo(GameObject.Find("color2"),iTween.Hash("x",-1.04f,"y",2.27f,"delay",0.3f,"time",1.0f,"easetype",iTween.EaseType.easeOutBack));		
	}

	void color3()
	{
		GameObject.Find("box3").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("box3").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("box3"));
		btnCheck3=true;
		iTween.MoveTo(GameObject.Find("color3"),iTween.Hash("x",1.24f,"y",2.27f,"delay",0.3f,"time",1.0f,"easetype",iTween.EaseType.easeOutBack));		
	}

	void color4()
	{
		GameObject.Find("box4").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("box4").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("box4"));
		btnCheck4=true;
		iTween.MoveTo(GameObject.Find("color4"),iTween.Hash("x",3.61f,"y",2.27f,"delay",0.3f,"time",1.0f,"easetype",iTween.EaseType.easeOutBack));		
	}

	void shwnext()
	{
		// Stops the belt and the looping wheel rotations that Update restarted, since the
		// rotations run until stopped.
		GameObject.Find("belt").GetComponent<tk2dSpriteAnimator>().Stop();
		for(int i=1;i<=5;i++)
		{
		iTween.Stop(GameObject.Find("circle"+i));
		}
		iTween.MoveTo(GameObject.Find("next"),iTween.Hash("x",3.67f,"y",-1.16f,"time",1.0f,"easetype",iTween.EaseType.easeInOutBounce,"oncomplete","nextEffect","oncompletetarget",gameObject));
		GameObject.Find("finaltask").GetComponent<ParticleSystem>().Play();
		GameObject.Find("finaltask").GetComponent<AudioSource>().Play();	
	}

	void nextEffect()
	{
		GameObject.Find("next").AddComponent<LeftArrowEffect>();
	}

	void next()
	{
		Application.LoadLevel(2);
	}	
	
	
	void Update () {
	
		// Checked every frame. Once all four boxes are painted, the belt and wheels restart and
		// the boxes leave for x 9.93, ending in shwnext.
		if(btnCheck1 && btnCheck2 && btnCheck3 && btnCheck4 && !checkAll)
		{ 
			GameObject.Find("belt").GetComponent<tk2dSpriteAnimator>().Play();
			for(int i=1;i<=5;i++)
			{
				iTween.RotateTo(GameObject.Find("circle"+i),iTween.Hash("z",-1080f,"time",2f,"easetype",iTween.EaseType.linear,"looptype",iTween.LoopType.loop));
			}
			GameObject.Find("task").GetComponent<ParticleSystem>().Play();
			GameObject.Find("task").GetComponent<AudioSource>().Play();					
		iTween.MoveTo(GameObject.Find("boxes"),iTween.Hash("x",9.93f,"y",-0.96f,"delay",0.5f,"time",2f,"easetype",iTween.EaseType.linear,"oncomplete","shwnext","oncompletetarget",gameObject));
	 	checkAll=true;
		}
	}	
}
