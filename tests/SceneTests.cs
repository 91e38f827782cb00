using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine stand-in's state is shared: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each scene loaded through Application.LoadLevel and the scene list, and played with the host's
/// taps, drags and waits as a player would.
/// </summary>
public class SceneTests
{
	/// <summary>
	/// xUnit makes a new instance for each test, so Count only sees lines written during this test.
	/// </summary>
	StringWriter output = new StringWriter();

	void Load (int level)
	{
		// This is set before the load, so lines written while the scene starts are captured too.
		Host.Out = output;
		Application.LoadLevel(level);
	}

	int Count (string line)
	{
		// Only whole lines that match exactly are counted, so a longer line that contains the text
		// does not count.
		return output.ToString().Split(Environment.NewLine).Count(l => l == line);
	}

	/// <summary>
	/// Plays on until the condition holds (at most a minute of game time).
	/// </summary>
	static void RunUntil (Func<bool> condition)
	{
		// The cap stops a condition that never holds from looping forever. The assert after the
		// loop then fails the test instead.
		for (int i = 0; i < 3000 && !condition(); i++) Host.Run(Host.step);
		Assert.True(condition());
	}

	static bool On (string button)
	{
		return Host.Find(button, false)?.GetComponent<tk2dButton>().enabled == true;
	}

	static void TapWhenOn (string button)
	{
		RunUntil(() => On(button));
		Host.Tap(button);
	}

	static void WaitForArrow ()
	{
		// The arrow is ready only once LeftArrowEffect is attached. A tap on it before then is
		// ignored.
		RunUntil(() => Host.Find("next", false)?.GetComponent<LeftArrowEffect>() != null);
	}

	/// <summary>
	/// Taps the arrow once it has its effect, and checks the scene it loads.
	/// </summary>
	static void Next (int level)
	{
		WaitForArrow();
		Host.Tap("next");
		// The level is checked right after the tap, so the tap must load the scene at once.
		Assert.Equal(level, Application.loadedLevel);
	}

	static string SpriteOf (string name)
	{
		return Host.Find(name, false).GetComponent<tk2dSprite>().CurrentSprite.name;
	}

	[Theory]
	[InlineData(1, "box")]
	[InlineData(3, "arrows")]
	public void Boxes_each_button_fills_its_box_then_next (int level, string sprite)
	{
		Load(level);
		for (int i = 1; i <= 4; i++) TapWhenOn("btn" + i);
		Host.Run(1.5f);
		for (int i = 1; i <= 4; i++) Assert.Equal(sprite + i, SpriteOf("box" + i));
		Next(level + 1);
	}

	[Fact]
	public void Scene1_a_button_that_is_off_ignores_a_tap ()
	{
		Load(1);
		// At 3 s the button is not yet enabled, so this tap lands while it is off. Nothing moves
		// and no box appears, even though the button is on by the end.
		Host.Run(3f);
		Host.Tap("btn1");
		Host.Run(2f);
		Assert.Equal(2.27f, Host.Find("color1", false).transform.position.y, 3);
		Assert.Null(Host.Find("box1", false));
		Assert.True(On("btn1"));
	}

	[Fact]
	public void Scene2_next_comes_by_itself_and_not_before_its_effect ()
	{
		Load(2);
		Host.Run(1f);
		// At 1 s and again at 2.5 s the arrow has no effect yet, so both taps leave scene 2
		// loaded.
		Host.Tap("next");
		Host.Run(1.5f);
		Host.Tap("next");
		Assert.Equal(2, Application.loadedLevel);
		Next(3);
		Assert.Equal(1, Count("ad: AdMob interstitial"));
	}

	[Theory]
	[InlineData(4, "shape")]
	[InlineData(5, "shape2")]
	public void Belt_five_cubes_are_stamped_then_next (int level, string stamp)
	{
		Load(level);
		for (int i = 0; i < 5; i++) TapWhenOn("button");
		RunUntil(() => Count("end") == 1);
		Assert.Equal(stamp, SpriteOf("cube"));
		Next(level + 1);
		Assert.Equal(1, Count("ad: AdMob interstitial"));
	}

	[Fact]
	public void Scene6_colour_pick_is_painted_on_the_cubes_of_scene7 ()
	{
		Load(6);
		TapWhenOn("color3");
		Assert.Equal(3, GameManager.Instance.colorSel);
		Next(7);
		Assert.Equal(1, Count("ad: AdMob interstitial"));
		for (int i = 0; i < 4; i++)
		{
			TapWhenOn("button");
			Assert.False(Host.Find("belt", false).GetComponent<tk2dSpriteAnimator>().IsPlaying);
		}
		WaitForArrow();
		for (int i = 1; i <= 4; i++)
		{
			Assert.Equal("color3", SpriteOf("cube" + i + "a"));
			Assert.True(Host.Find("cube" + i + "a", false).GetComponent<tk2dSprite>().color.a >= 1f);
		}
		Next(8);
	}

	[Fact]
	public void Scene8_chip_pick_colours_the_chips_of_scene9_which_leave_once_all_four_are_cut ()
	{
		Load(8);
		TapWhenOn("chip2");
		Assert.Equal(2, GameManager.Instance.chipColor);
		Next(9);
		// Output is never cleared between loads, so this count covers everything since Load(8).
		Assert.Equal(2, Count("ad: AdMob interstitial"));
		Host.Run(0.1f);
		Assert.Equal("color2", SpriteOf("chip1"));
		Assert.Equal("chip bar2", SpriteOf("mainchip"));
		for (int i = 1; i <= 3; i++) TapWhenOn("btn" + i);
		Host.Run(3f);
		// With three of the four chips cut, the bar has not moved.
		Assert.Equal(0f, Host.Find("mainchip", false).transform.position.y);
		Host.Tap("btn4");
		Host.Run(3.5f);
		Assert.Equal(-3.91f, Host.Find("mainchip", false).transform.position.y, 3);
		Next(10);
	}

	[Theory]
	[InlineData(6, "color", 7)]
	[InlineData(8, "chip", 9)]
	public void A_second_pick_changes_the_choice_and_the_arrow_comes_once (int level, string button, int after)
	{
		Load(level);
		TapWhenOn(button + "1");
		Host.Run(2f);
		ParticleSystem reward = Host.Find("finaltask", false).GetComponent<ParticleSystem>();
		// The reward is stopped so that a replay caused by the second pick would show up as
		// playing.
		reward.Stop();
		Host.Tap(button + "4");
		Host.Run(2f);
		Assert.Equal(4, level == 6 ? GameManager.Instance.colorSel : GameManager.Instance.chipColor);
		Assert.False(reward.isPlaying);
		Next(after);
	}

	[Fact]
	public void Scene10_four_scoops_show_m4_to_m1_in_the_mix_then_it_melts ()
	{
		Load(10);
		TapWhenOn("valve");
		for (int scoop = 4; scoop >= 1; scoop--)
		{
			RunUntil(() => GameManager.Instance.rect1);
			Host.Drag("spoon", "material");
			// The material sprite counts up while the mix counts down. The first pass, scoop 4,
			// shows m1 in the material and m4 in the mix.
			Assert.Equal("m" + (5 - scoop), SpriteOf("material"));
			Host.Drag("spoon", "bowl");
			Host.Run(1.5f);
			Assert.Equal("m" + scoop, SpriteOf("mix"));
			// The done line must not appear until all four scoops are in.
			Assert.Equal(0, Count("done"));
		}
		RunUntil(() => Count("done") == 1);
		Assert.False(GameManager.Instance.rect1);
		Next(11);
		Assert.Equal(1, Count("ad: Unity ad"));
	}

	[Fact]
	public void Scene11_four_valve_turns_fill_the_four_moulds ()
	{
		Load(11);
		for (int i = 0; i < 4; i++) TapWhenOn("valve");
		RunUntil(() => Count("done") == 1);
		for (int i = 1; i <= 4; i++) Assert.True(Host.Find("shape" + i, false).GetComponent<tk2dTiledSprite>().dimensions.y > 132.9f);
		Next(12);
	}

	[Fact]
	public void Scene12_bucket_colour_is_painted_on_the_board ()
	{
		Load(12);
		TapWhenOn("bucket3");
		Assert.Equal(3, GameManager.Instance.colorSelect);
		Host.Run(1f);
		Host.Drag("color", "board");
		Assert.Equal("board3", SpriteOf("board"));
		Next(13);
		Assert.Equal(2, Count("ad: AdMob interstitial"));
	}

	[Fact]
	public void Scene13_two_cuts_then_next_and_each_ruler_waits_for_its_flag ()
	{
		Load(13);
		RunUntil(() => GameManager.Instance.rect1);
		Vector3 rest = Host.Find("cutter", false).transform.position;
		// Dropping on the ruler whose flag is not set snaps the cutter back and leaves rect1 set.
		Host.Drag("cutter", "ruller2");
		Assert.Equal(rest, Host.Find("cutter", false).transform.position);
		Assert.True(GameManager.Instance.rect1);
		Host.Drag("cutter", "ruller1");
		Assert.False(GameManager.Instance.rect1);
		RunUntil(() => GameManager.Instance.rect2);
		Host.Drag("cutter", "ruller1");
		Assert.Equal(rest, Host.Find("cutter", false).transform.position);
		Host.Drag("cutter", "ruller2");
		Assert.False(GameManager.Instance.rect2);
		Next(14);
	}

	[Fact]
	public void Scene14_glue_on_the_paper_then_next_with_an_interstitial ()
	{
		Load(14);
		Host.Run(4f);
		Host.Drag("glue", "paper");
		Next(15);
		Assert.Equal(1, Count("ad: AdMob interstitial"));
	}

	[Fact]
	public void Scene14_glue_let_go_away_from_the_paper_goes_back ()
	{
		Load(14);
		Host.Run(4f);
		Vector3 before = Host.Find("glue", false).transform.position;
		// The glue is let go at world point (5, 5), away from the paper.
		Host.Drag("glue", 5f, 5f);
		Assert.Equal(before, Host.Find("glue", false).transform.position);
		Host.Run(4f);
		Assert.Equal(before, Host.Find("glue", false).transform.position);
		Assert.Null(Host.Find("next", false));
	}

	[Fact]
	public void Scene15_items_are_placed_one_at_a_time_then_the_rest_pop_in ()
	{
		Load(15);
		Host.Run(0.1f);
		// The pieces that pop in start hidden, as in the real scene.
		for (int i = 9; i <= 24; i++) GameObject.Find("item" + i + "a").transform.localScale = new Vector3(0f, 0f, 1f);
		GameObject.Find("border").transform.localScale = new Vector3(0f, 0f, 1f);
		Host.Run(9f);
		Host.Drag("item2", "ludopaper");
		// Dropped out of turn, item2 is not placed and ends at the origin.
		Assert.Equal(new Vector3(0f, 0f), Host.Find("item2", false).transform.position);
		for (int i = 1; i <= 8; i++) Host.Drag("item" + i, "ludopaper");
		WaitForArrow();
		for (int i = 1; i <= 8; i++) Assert.Equal(new Vector3(1f, 1f, 1f), Host.Find("item" + i, false).transform.localScale);
		for (int i = 9; i <= 24; i++) Assert.Equal(1f, Host.Find("item" + i + "a", false).transform.localScale.x);
		Assert.Equal(1f, Host.Find("border", false).transform.localScale.x);
		Next(16);
	}

	[Fact]
	public void Scene16_home_counts_and_goes_to_the_menu_with_an_interstitial ()
	{
		// GameManager lives across tests, so the count is read before the load and compared by
		// difference.
		int taps = GameManager.Instance.camCheck;
		Load(16);
		RunUntil(() => Host.Find("home", false)?.GetComponent<ButtonEffect>() != null);
		Host.Tap("home");
		Assert.Equal(0, Application.loadedLevel);
		Assert.Equal(taps + 1, GameManager.Instance.camCheck);
		Assert.Equal(1, Count("ad: Chartboost"));
		Assert.Equal(1, Count("ad: AdMob interstitial"));
	}

	[Fact]
	public void Scene16_rate_counts_and_opens_the_store_page ()
	{
		int taps = GameManager.Instance.camCheck;
		Load(16);
		RunUntil(() => Host.Find("rate", false)?.GetComponent<ButtonEffect>() != null);
		Host.Tap("rate");
		Assert.Equal(taps + 1, GameManager.Instance.camCheck);
		Assert.Equal(1, Count("open https://play.google.com/store/apps/details?id=com.example.ludo.king.factory"));
		// Rating opens the page but stays in scene 16.
		Assert.Equal(16, Application.loadedLevel);
	}
}
