/*
 * Runs the player's jobs end to end as xUnit facts. Each test restarts the program through start
 * or play, drives it with game.act, host.press and host.frame, and then checks the globalvariables
 * statics, the objects in host.objects and the captured console output. start restores the statics
 * saved on its first call, points PlayerPrefs at a settings file and boots scene 0, and play then
 * enters the game scene. Tests that pass one file to two starts check what the settings file keeps
 * across a restart.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The player's jobs, through the scenes that example/ builds and the stand-in's frames and input.
// One class, so that the tests, which share the engine and the game's statics, run one at a time.
public class jobs
{
	/// <summary>
	/// Static, so it outlives each test instance. It is filled once, on the first start, before any
	/// test has changed the statics.
	/// </summary>
	static Dictionary<FieldInfo, object> fresh;
	/// <summary>
	/// Each test instance has its own writer. start sends Console output to it, so the asserts can
	/// see the sound, ad and error lines.
	/// </summary>
	StringWriter printed = new StringWriter();

	// A new start of the program: the game's statics as a new process has them, settings in the
	// given file, scene 0 after its first frame.
	void start(string prefs)
	{
		FieldInfo[] statics = typeof(globalvariables).GetFields(BindingFlags.Public | BindingFlags.Static).Append(typeof(SoundEffectManager).GetField("acInstance")).ToArray();
		fresh ??= statics.ToDictionary(f => f, f => f.GetValue(null));
		foreach (KeyValuePair<FieldInfo, object> f in fresh) f.Key.SetValue(null, f.Value);
		// Setting path drops the cached values, so the file is read afresh.
		PlayerPrefs.path = prefs;
		Console.SetOut(printed);
		host.boot(game.build);
		// One frame, so scene 0's Start methods have run.
		host.frame();
	}

	// Into the game, with the first arrow on the bow.
	void play(string prefs = null)
	{
		// A new, empty temp file unless a shared one is passed in.
		start(prefs ?? Path.GetTempFileName());
		game.act("click nxtscreen");
		game.wait(0.2f);
	}

	static GameObject[] tagged(string tag) { return host.objects.Where(o => o.tag == tag).ToArray(); }

	static bool showing(string name) { return host.objects.Any(o => o.name == name && o.activeInHierarchy); }

	static string text(string name) { return host.objects.First(o => o.name == name).GetComponent<Text>().text; }

	/// <summary>
	/// An arrow on the bow has a parent; a flying one is a root object.
	/// </summary>
	static bool onbow(GameObject arrow) { return arrow.transform.parent != null; }

	// A copy of the prefab that the scene's spawner for tag sends up, placed at (x, y).
	static GameObject place(string tag, float x, float y)
	{
		GameObject prefab = host.objects.First(o => o.name == tag + "spawner").GetComponent<baloonspwanpos>().ballon;
		return UnityEngine.Object.Instantiate(prefab, new Vector3(x, y, 0), new Quaternion());
	}

	// Pulls to the left, so the arrow flies straight right along y = -2.5.
	static void shootright() { game.act("drag 640 360 440 360"); }

	[Fact]
	public void menu_to_game_and_back()
	{
		start(Path.GetTempFileName());
		// Nonzero values that entering the game must reset to 10 arrows, 0 points and 0 escapes.
		globalvariables.arrowpoints = 0;
		globalvariables.points = 30;
		globalvariables.bcounter = 20;
		game.act("click nxtscreen");
		// Clicking nxtscreen asks for an ad, and its scene load completes within that click's
		// frame.
		Assert.Contains("ad: a video ad was asked for", printed.ToString());
		Assert.Equal(1, Application.loadedLevel);
		game.wait(0.2f);
		Assert.Equal((10, 0, 0f), (globalvariables.arrowpoints, globalvariables.points, globalvariables.bcounter));
		Assert.False(showing("gameoverpanel"));
		Assert.Single(tagged("arrow"), onbow);
		game.act("click resume_pause");
		// loadhome on the pause panel returns to scene 0, where the exit button then quits.
		game.act("click loadhome");
		Assert.Equal(0, Application.loadedLevel);
		game.act("click exit");
		Assert.True(host.quit);
	}

	[Fact]
	public void settings_toggle_and_outlast_a_restart()
	{
		string prefs = Path.GetTempFileName();
		start(prefs);
		// A new settings file starts with sound on and music off.
		Assert.True(showing("sound_enabled") && showing("music_disabled"));
		game.act("click sound_enabled");
		game.act("click music_disabled");
		Assert.True(showing("sound_disabled") && !showing("sound_enabled"));
		Assert.True(showing("music_enabled") && !showing("music_disabled"));
		Assert.Equal(0, SoundEffectManager.acInstance.SoundPlay.volume);
		// Same file, so the toggled settings come back after the restart.
		start(prefs);
		Assert.True(showing("sound_disabled") && showing("music_enabled"));
		game.act("click sound_disabled");
		game.act("click music_enabled");
		Assert.True(showing("sound_enabled") && showing("music_disabled"));
		Assert.Equal(1, SoundEffectManager.acInstance.SoundPlay.volume);
	}

	[Fact]
	public void a_long_pull_fires_along_the_aim_and_a_short_one_fires_nothing()
	{
		// A quick pull before the first arrow is on the bow fires nothing.
		start(Path.GetTempFileName());
		// There is no wait after the click, so this pull comes before any arrow is on the bow and
		// must raise no script error.
		game.act("click nxtscreen");
		Input.mousePosition = new Vector3(640, 360, 0);
		host.press("Fire1");
		host.frame();
		Input.mousePosition = new Vector3(440, 360, 0);
		host.frame();
		host.release("Fire1");
		host.frame();
		Assert.DoesNotContain("error in", printed.ToString());
		play();
		// Pixels 200 left and 60 down: 0.156 and 0.047 of the screen width, a pull of 0.326.
		game.act("drag 640 360 440 300");
		GameObject flying = Assert.Single(tagged("arrow"));
		Assert.False(onbow(flying));
		Vector2 v = flying.GetComponent<Rigidbody2D>().velocity;
		// atan(60 / 200) is 16.7 degrees: the arrow flies opposite the pull, up and to the right.
		Assert.InRange(MathF.Atan2(v.y, v.x) * 180 / MathF.PI, 16.6f, 16.8f);
		Assert.InRange(MathF.Sqrt(v.x * v.x + v.y * v.y), 37.1f, 37.3f);
		Assert.Contains("sound: shoot at volume 1", printed.ToString());
		// A second pull while the arrow flies neither pushes it again nor adds an arrow.
		game.act("drag 640 360 440 360");
		// After this wait the next arrow must be on the bow. A 20-pixel pull then fires nothing,
		// so the shoot sound still appears only once.
		game.wait(0.52f);
		GameObject next = Assert.Single(tagged("arrow"), onbow);
		game.act("drag 640 360 620 360");
		Assert.True(onbow(next));
		Assert.Single(printed.ToString().Split('\n'), l => l.StartsWith("sound: shoot"));
	}

	[Fact]
	public void a_fruit_hit_bursts_it_scores_and_refunds_the_arrow()
	{
		play();
		// At y = -2.8 the apple's 1 by 1 box lies across the arrow's path at y = -2.5.
		GameObject apple = place("apple", -3, -2.8f);
		shootright();
		List<string> shown = new List<string>();
		// The score text passes through every value from 0 to 5 instead of jumping straight to 5.
		for (int i = 0; i < 50; i++) { host.frame(); shown.Add(text("score")); }
		Assert.Equal(new[] { "0", "1", "2", "3", "4", "5" }, shown.Distinct());
		Assert.DoesNotContain(apple, host.objects);
		Assert.Contains("sound: blast at volume 1", printed.ToString());
		Assert.Contains(host.objects, o => o.name == "apple1");
		Assert.Contains(host.objects, o => o.name == "apple2");
		Assert.Equal(5, globalvariables.points);
		Assert.DoesNotContain(tagged("arrow"), a => !onbow(a));
		// A hit gives the arrow back, so the count stays at 10.
		Assert.Equal(10, globalvariables.arrowpoints);
		// With unlimited arrows on, a hit is handled once and refunds nothing.
		game.act("click powerbutton");
		game.act("click unlimitedarrows");
		game.act("click powerbuttonfalse");
		place("apple", -3, -2.8f);
		shootright();
		game.wait(0.5f);
		// The second hit adds 5 more points, arrows stay at 10, and one more apple1 object
		// appears.
		Assert.Equal((10, 10), (globalvariables.points, globalvariables.arrowpoints));
		Assert.Equal(2, host.objects.Count(o => o.name == "apple1"));
	}

	[Fact]
	public void a_miss_costs_an_arrow()
	{
		play();
		// Pulling to the right sends the arrow left, into the left quad, which costs one arrow.
		game.act("drag 440 360 640 360");
		game.wait(0.3f);
		Assert.Equal(9, globalvariables.arrowpoints);
		Assert.Equal("9", text("arrows"));
	}

	[Fact]
	public void a_cutter_stops_play_while_its_stopper_bursts_fruit()
	{
		play();
		// The apple at (5, 0) is off the arrow's line, so only the stopper that follows the cutter
		// hit can burst it.
		GameObject apple = place("apple", 5, 0);
		place("cutter", -3, -2.8f);
		shootright();
		game.wait(0.1f);
		Assert.False(globalvariables.isplaying);
		Assert.Single(tagged("balloonstoper"));
		Assert.DoesNotContain(apple, host.objects);
		Assert.Equal(5, globalvariables.points);
		// Once the stopper's 2 s are past, play resumes and the stopper is gone.
		game.wait(2.1f);
		Assert.True(globalvariables.isplaying);
		Assert.Empty(tagged("balloonstoper"));
	}

	[Fact]
	public void a_bomb_blasts_and_a_stone_or_pendulum_stops_play()
	{
		play();
		place("bomb", -3, -2.8f);
		shootright();
		game.wait(0.1f);
		Assert.Empty(tagged("bomb"));
		Assert.Contains(host.objects, o => o.name == "bomb_blast");
		Assert.Contains(host.objects, o => o.name == "bombanimation");
		Assert.True(globalvariables.isplaying);
		foreach (string hazard in new[] { "stone", "pendulum" })
		{
			// Each hazard gets a fresh game, since the previous one stopped play.
			play();
			place(hazard, -3, -2.8f);
			shootright();
			game.wait(0.6f);
			Assert.False(globalvariables.isplaying);
			Assert.Contains(host.objects, o => o.name == hazard + "animation");
			// A stopped game takes no shot.
			GameObject next = Assert.Single(tagged("arrow"), onbow);
			// With play stopped, a full pull leaves the arrow on the bow.
			shootright();
			Assert.True(onbow(next));
		}
	}

	[Fact]
	public void spawners_send_fruit_between_2_and_7_5_every_delay_and_wheels_from_their_place()
	{
		play();
		baloonspwanpos apples = host.objects.First(o => o.name == "applespawner").GetComponent<baloonspwanpos>();
		Assert.Empty(tagged("apple"));
		// play() gives the apple spawner a 3 s delay, and one apple appears per delay.
		game.wait(apples.delaytimer);
		Assert.Single(tagged("apple"));
		game.wait(apples.delaytimer);
		Assert.Equal(2, tagged("apple").Length);
		Assert.All(game.fruits.SelectMany(f => tagged(f)), o => Assert.InRange(o.transform.position.x, 2, 7.5f));
		GameObject spawner = host.objects.First(o => o.name == "wheelspawner");
		GameObject wheel = Assert.Single(tagged("wheel"));
		// A wheel moves only along x, so its y stays at the spawner's 4.
		Assert.Equal(spawner.transform.position.y, wheel.transform.position.y);
	}

	[Fact]
	public void escapes_count_a_bomb_clears_them_only_while_stopped_and_the_game_ends()
	{
		string prefs = Path.GetTempFileName();
		play(prefs);
		// At y = 5.6 the apple's box already overlaps the top quad, whose lower edge is at 6.0, so
		// it escapes on the first frame.
		place("apple", 4, 5.6f);
		game.wait(0.1f);
		Assert.Equal(1, globalvariables.bcounter);
		place("bomb", 4, 5.6f);
		// A bomb escaping while play runs leaves the count unchanged.
		game.wait(0.1f);
		Assert.Empty(tagged("bomb"));
		Assert.Equal(1, globalvariables.bcounter);
		place("cutter", -3, -2.8f);
		shootright();
		game.wait(0.1f);
		Assert.False(globalvariables.isplaying);
		place("apple", 4, 5.6f);
		game.wait(0.1f);
		Assert.Equal(1, globalvariables.bcounter);
		// While play is stopped, an escaping bomb clears the count.
		place("bomb", 4, 5.6f);
		game.wait(0.1f);
		Assert.Equal(0, globalvariables.bcounter);

		// Lets the stopper's 2 s run out so that play resumes.
		game.wait(2);
		globalvariables.bcounter = 19;
		globalvariables.points = 15;
		// Two escape in one frame, so the count goes from 19 to 21.
		place("apple", 4, 5.6f);
		place("apple", 4, 5.6f);
		game.wait(0.1f);
		Assert.True(showing("gameoverpanel"));
		Assert.Equal(0, Time.timeScale);
		Assert.Equal("15", text("highscore"));
		// The high score of 15 was written to the file and is read back after the restart.
		start(prefs);
		Assert.Equal(15, PlayerPrefs.GetFloat("highscore"));

		play();
		// Missing with the last arrow also ends the game.
		globalvariables.arrowpoints = 1;
		game.act("drag 440 360 640 360");
		game.wait(0.3f);
		Assert.True(showing("gameoverpanel"));
		Assert.Equal(0, Time.timeScale);
	}

	[Fact]
	public void pause_exit_panel_and_replay()
	{
		play();
		game.act("click resume_pause");
		Assert.True(showing("pausepanel"));
		Assert.Equal(0, Time.timeScale);
		game.act("click resume_pause");
		Assert.False(showing("pausepanel"));
		Assert.Equal(1, Time.timeScale);
		game.act("escape");
		Assert.True(showing("exitpanel"));
		game.act("click no");
		Assert.False(showing("exitpanel"));

		GameObject bow = tagged("bow")[0];
		(globalvariables.arrowpoints, globalvariables.points, globalvariables.bcounter) = (4, 20, 3);
		game.act("click resume_pause");
		game.act("click replay");
		// Replay reloads the scene, so the old bow is gone.
		Assert.DoesNotContain(bow, host.objects);
		Assert.Equal((10, 0, 0f), (globalvariables.arrowpoints, globalvariables.points, globalvariables.bcounter));
		Assert.False(showing("pausepanel"));
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void a_power_up_runs_for_10_seconds_and_unlimited_arrows_make_misses_free()
	{
		foreach ((string power, string shown) in new[] { ("power3x", "3X power Running...."), ("power2x", "2X power Running...."), ("unlimitedarrows", "Throw unlimited arrows...") })
		{
			play();
			game.act("click powerbutton");
			game.act("click " + power);
			Assert.Equal(shown, text("timer"));
			Image fill = host.objects.First(o => o.name == "timerfill").GetComponent<Image>();
			Assert.InRange(fill.fillAmount, 0.99f, 1);
			// Halfway through the 10 s run, the fill is about 0.5.
			game.wait(5);
			Assert.True(showing("timerpanel"));
			Assert.InRange(fill.fillAmount, 0.48f, 0.51f);
		}
		// The loop ends on unlimitedarrows, so this miss costs nothing.
		game.act("drag 440 360 640 360");
		game.wait(0.6f);
		Assert.Equal(10, globalvariables.arrowpoints);
		// About 10.2 s after the power started, the panel has gone and a miss costs an arrow
		// again.
		game.wait(4.5f);
		Assert.False(showing("timerpanel"));
		game.act("drag 440 360 640 360");
		game.wait(0.3f);
		Assert.Equal(9, globalvariables.arrowpoints);
	}
}
