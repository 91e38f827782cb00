/*
 * Runs a chip-assembly scene as one chain of iTween animations, where each tween's oncomplete
 * names the next method on this GameObject. Start drops four cutters in, and the last cutter
 * starts chipIn, then textOut, chipsIn and stopBelt, which turns on the four buttons. Cutter(num)
 * lowers one cutter, chipN raises it again, and checkN sets that cutter's flag. Update waits for
 * all four flags, then moves mainchip, which leads to readyChips, stopBelt2 and nextEffect. The
 * callbacks are found by their string names, so renaming any method breaks the chain.
 */
using UnityEngine;

public class ChipAssemblyController : MonoBehaviour {
	/// <summary>
	/// Each flag is set by its checkN callback only once that cutter has gone back up; Update reads
	/// all four.
	/// </summary>
	bool btnCheck1, btnCheck2, btnCheck3, btnCheck4;
	/// <summary>
	/// Latches after the first time all four flags are true, because the flags stay true on every
	/// later frame.
	/// </summary>
	bool checkAll;
	
	void Start () {
		btnCheck1 = btnCheck2 = btnCheck3 = btnCheck4 = false;
		checkAll = false;
		// i runs from 1 to 4 to match btn1..btn4 and chip1..chip4. The buttons stay off until
		// stopBelt, so no cutter can be started during the intro.
		for(int i=1; i<5; i++)
		{
			GameObject.Find("btn"+i).GetComponent<tk2dButton>().enabled=false;	
			// The sprite name is built from chipColor; for example, chipColor 2 gives "color2"
			// here and "chip bar2" for mainchip.
			GameObject.Find("chip"+i).GetComponent<tk2dSprite>().SetSprite(GameObject.Find("chip"+i).GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("color"+GameManager.Instance.chipColor));
		}
		GameObject.Find("mainchip").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("mainchip").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("chip bar"+GameManager.Instance.chipColor));
		
		// Delays of 0.1, 0.4, 0.7 and 1.0 s space the cutters 0.3 s apart. Only cutter4 has an
		// oncomplete, so chipIn runs once, about 1.8 s in.
		iTween.MoveTo(GameObject.Find("cutter1"),
			iTween.Hash(
				"x", -3.43f,
				"y", 2.88f,
				"delay", 0.1f,
				"islocal", true,
				"time", 0.8f,
				"easetype", iTween.EaseType.easeOutElastic
			)
		);
		
		iTween.MoveTo(GameObject.Find("cutter2"),
			iTween.Hash(
				"x", -1.27f,
				"y", 2.88f,
				"delay", 0.4f,
				"islocal", true,
				"time", 0.8f,
				"easetype", iTween.EaseType.easeOutElastic
			)
		);
		
		iTween.MoveTo(GameObject.Find("cutter3"),
			iTween.Hash(
				"x", 1.02f,
				"y", 2.88f,
				"delay", 0.7f,
				"islocal", true,
				"time", 0.8f,
				"easetype", iTween.EaseType.easeOutElastic
			)
		);

		iTween.MoveTo(GameObject.Find("cutter4"),
			iTween.Hash(
				"x", 3.31f,
				"y", 2.88f,
				"delay", 1f,
				"islocal", true,
				"time", 0.8f,
				"easetype", iTween.EaseType.easeOutElastic,
				"oncomplete", "chipIn",
				"oncompletetarget", this.gameObject
			)
		);
	}
	
	void chipIn()
	{
		iTween.MoveTo(GameObject.Find("text"),
			iTween.Hash(
				"x", 0.18f,
				"y", 0.02f,
				"islocal", true,
				"time", 1f,
				"easetype", iTween.EaseType.easeOutElastic,
				"oncomplete", "textOut",
				"oncompletetarget", this.gameObject
			)
		);		
	}
	
	void textOut()
	{
		// The 1.5 s delay keeps the text on screen before it slides out to x 9.43.
		iTween.MoveTo(GameObject.Find("text"),
			iTween.Hash(
				"x", 9.43f,
				"y", 0.02f,
				"delay", 1.5f,
				"islocal", true,
				"time", 1f,
				"easetype", iTween.EaseType.easeInOutElastic,
				"oncomplete", "chipsIn",
				"oncompletetarget", this.gameObject
			)
		);	
	}
	
	void chipsIn()
	{
		// The cubes travel for 2 s in a straight line while the belt animation and the circles run
		// for the same time; stopBelt ends them together.
		iTween.MoveTo(GameObject.Find("cubes"),
			iTween.Hash(
				"x", -0.2f,
				"y", -1.33f,
				"islocal", true,
				"time", 2f,
				"easetype", iTween.EaseType.linear,
				"oncomplete", "stopBelt",
				"oncompletetarget", this.gameObject
			)
		);
		
		GameObject.Find("belt").GetComponent<tk2dSpriteAnimator>().Play();
		
		// Covers circle1..circle5. A target of -1080 degrees is three full turns per 2 s loop.
		for(int i=1; i<6; i++)
		{
			iTween.RotateTo(GameObject.Find("circle"+i),
				iTween.Hash(
					"z", -1080f,
					"time", 2f,
					"easetype", iTween.EaseType.linear,
					"looptype", iTween.LoopType.loop
				)
			);
		}
	}
	
	void stopBelt()
	{
		GameObject.Find("belt").GetComponent<tk2dSpriteAnimator>().Stop();
		
		for(int i=1; i<6; i++)
		{
			// The rotations loop, so they keep going until iTween.Stop is called here.
			iTween.Stop(GameObject.Find("circle"+i));
		}
		
		for(int i=1; i<5; i++)
		{
			GameObject.Find("btn"+i).GetComponent<tk2dButton>().enabled=true;	
			// Alpha 1 makes each arrow visible once its button can be pressed.
			GameObject.Find("arrw"+i).GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 1);
		}
	}
	
	/// <summary>
	/// Turns off button num and hides its arrow (alpha 0) first, so the same cutter cannot be
	/// started twice. Then it lowers cutter num from y 2.88 to 0.92 in 0.7 s, and chipN follows.
	/// </summary>
	void Cutter(int num)
	{
		GameObject.Find("btn"+num).GetComponent<tk2dButton>().enabled=false;
		GameObject.Find("arrw"+num).GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0);
		if(num==1)
		{
			iTween.MoveTo(GameObject.Find("cutter1"),
				iTween.Hash(
					"x", -3.43f,
					"y", 0.92f,
					"islocal", true,
					"time", 0.7f,
					"easetype", iTween.EaseType.linear,
					"oncomplete", "chip1",
					"oncompletetarget", this.gameObject
				)
			);
		}
		if(num==2)
		{
			iTween.MoveTo(GameObject.Find("cutter2"),
				iTween.Hash(
					"x", -1.27f,
					"y", 0.92f,
					"islocal", true,
					"time", 0.7f,
					"easetype", iTween.EaseType.linear,
					"oncomplete", "chip2",
					"oncompletetarget", this.gameObject
				)
			);
		}

		if(num==3)
		{
			iTween.MoveTo(GameObject.Find("cutter3"),
				iTween.Hash(
					"x", 1.02f,
					"y", 0.92f,
					"islocal", true,
					"time", 0.7f,
					"easetype", iTween.EaseType.linear,
					"oncomplete", "chip3",
					"oncompletetarget", this.gameObject
				)
			);
		}

		if(num==4)
		{
			iTween.MoveTo(GameObject.Find("cutter4"),
				iTween.Hash(
					"x", 3.31f,
					"y", 0.92f,
					"islocal", true,
					"time", 0.7f,
					"easetype", iTween.EaseType.linear,
					"oncomplete", "chip4",
					"oncompletetarget", this.gameObject
				)
			);
		}
	}
	
	void chip1()
	{
		// Raises the cutter back with a bounce; check1 sets its flag only after it has returned.
		iTween.MoveTo(GameObject.Find("cutter1"),
			iTween.Hash(
				"x", -3.43f,
				"y", 2.88f,
				"islocal", true,
				"time", 1f,
				"easetype", iTween.EaseType.easeOutBounce,
				"oncomplete", "check1",
				"oncompletetarget", this.gameObject
			)
		);	
	}
	void chip2()
	{
		iTween.MoveTo(GameObject.Find("cutter2"),
			iTween.Hash(
				"x", -1.28f,
				"y", 2.88f,
				"islocal", true,
				"time", 1f,
				"easetype", iTween.EaseType.easeOutBounce,
				"oncomplete", "check2",
				"oncompletetarget", this.gameObject
			)
		);	
	}
	void chip3()
	{
		iTween.MoveTo(GameObject.Find("cutter3"),
			iTween.Hash(
				"x", 1.02f,
				"y", 2.88f,
				"islocal", true,
				"time", 1f,
				"easetype", iTween.EaseType.easeOutBounce,
				"oncomplete", "check3",
				"oncompletetarget", this.gameObject
			)
		);	
	}
	void chip4()
	{
		iTween.MoveTo(GameObject.Find("cutter4"),
			iTween.Hash(
				"x", 3.31f,
				"y", 2.88f,
				"islocal", true,
				"time", 1f,
				"easetype", iTween.EaseType.easeOutBounce,
				"oncomplete", "check4",
				"oncompletetarget", this.gameObject
			)
		);	
	}
	
	void check1()
	{
		btnCheck1 = true;
	}
	void check2()
	{
		btnCheck2 = true;
	}
	void check3()
	{
		btnCheck3 = true;
	}
	void check4()
	{
		btnCheck4 = true;
	}
	
	void readyChips()
	{
		// The task particles and sound start as the finished chips leave.
		GameObject.Find("task").GetComponent<ParticleSystem>().Play();
		GameObject.Find("task").GetComponent<AudioSource>().Play();
		GameObject.Find("belt").GetComponent<tk2dSpriteAnimator>().Play();
		
		for(int i=1; i<6; i++)
		{
			iTween.RotateTo(GameObject.Find("circle"+i),
				iTween.Hash(
					"z", -1080f,
					"time", 2f,
					"easetype", iTween.EaseType.linear,
					"looptype", iTween.LoopType.loop
				)
			);
		}
				
		// Moves the cubes off to x 9.77 over the same 2 s as the belt and circle spin.
		iTween.MoveTo(GameObject.Find("cubes"),
			iTween.Hash(
				"x", 9.77f,
				"y", -1.33f,
				"islocal", true,
				"time", 2f,
				"easetype", iTween.EaseType.linear,
				"oncomplete", "stopBelt2",
				"oncompletetarget", this.gameObject
			)
		);
	}
	
	void stopBelt2()
	{
		GameObject.Find("belt").GetComponent<tk2dSpriteAnimator>().Stop();
		for(int i=1; i<6; i++)
		{
			iTween.Stop(GameObject.Find("circle"+i));
		}
		
		// islocal is not given, so iTween treats these coordinates as world space, unlike the
		// other moves here.
		iTween.MoveTo(GameObject.Find("next"),
			iTween.Hash(
				"x", 3.64f,
				"y", -0.86f,
				"time", 1f,
				"easetype", iTween.EaseType.easeInOutBounce,
				"oncomplete", "nextEffect",
				"oncompletetarget", this.gameObject
			)
		);
		
		GameObject.Find("finaltask").GetComponent<ParticleSystem>().Play();
		GameObject.Find("finaltask").GetComponent<AudioSource>().Play();
	}
	
	void nextEffect()
	{
		// The arrow effect is added only after next has arrived.
		GameObject.Find("next").AddComponent<LeftArrowEffect>();
	}
	
	void next()
	{
		// Loads the scene at build index 10.
		Application.LoadLevel (10);
	}

	void Update () {
		// Checked on every frame; checkAll keeps the block from running more than once.
		if(btnCheck1 && btnCheck2 && btnCheck3 && btnCheck4 && !checkAll)
		{
			// mainchip is reparented under s9 before it moves, so after that it follows s9. Its
			// target is in world space because islocal is not given.
			GameObject.Find("mainchip").transform.parent=GameObject.Find("s9").transform;
			iTween.MoveTo(GameObject.Find("mainchip"),
				iTween.Hash(
					"x", 0f,
					"y", -3.91f,
					"delay", 0.5f,
					"time", 1f,
					"easetype", iTween.EaseType.easeInOutElastic,
					"oncomplete", "readyChips",
					"oncompletetarget", this.gameObject
				)
			);
			// Set right after the tween starts, so the next frame cannot start a second one.
			checkAll=true;
		}
	}
}
