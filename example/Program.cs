// The start: does the part of the host that Unity's player does. It builds scene 0 (menu) and
// scene 1 (game) as the scenes would, from the scripts' own fields, with blank placeholder objects
// for art, effects and fruit halves, plays them from scene 0, and turns the player's typed actions
// into mouse, key and button events. After each action it prints what the screen shows.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Holds the scene builders and the player's actions. The buttons list pairs each on-screen button
/// object with the script whose public method of the same name a click invokes. The loaded flag
/// lets act give a freshly built scene one extra frame.
/// </summary>
public static class game
{
	/// <summary>
	/// Each name here and in hazards is both a prefab name and its tag, and its spawner takes the
	/// same name with "spawner" added. The order of the combined list sets each spawner's delay in
	/// play().
	/// </summary>
	public static string[] fruits = { "apple", "bannana", "pineapple", "graphs", "stawberry", "watermelon", "orange" };
	public static string[] hazards = { "cutter", "bomb", "stone", "pendulum" };
	static List<(GameObject button, MonoBehaviour target)> buttons = new List<(GameObject, MonoBehaviour)>();
	/// <summary>
	/// Set by build whenever a scene is built, and cleared at the end of every act.
	/// </summary>
	static bool loaded;

	public static void Main()
	{
		host.boot(build);
		// One frame, so the menu scripts' Start has run before the first screen is printed.
		host.frame();
		show();
		string line;
		// Stops at end of input, or as soon as an action quits the game.
		while (!host.quit && (line = Console.ReadLine()) != null)
		{
			act(line);
			if (host.quit) Console.WriteLine("the game quit");
			else show();
		}
	}

	public static void act(string line)
	{
		string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		// Every word after the first is read as a number, NaN where it is not one: "wait 2" gives
		// [2], and "click replay" gives [NaN], which click never reads.
		float[] n = w.Skip(1).Select(s => float.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out float f) ? f : float.NaN).ToArray();
		if (w.Length == 5 && w[0] == "drag" && !n.Any(float.IsNaN)) drag(n[0], n[1], n[2], n[3]);
		else if (w.Length == 1 && w[0] == "escape") { host.key(KeyCode.Escape); host.frame(); }
		else if (w.Length == 2 && w[0] == "click") click(w[1]);
		else if (w.Length == 2 && w[0] == "wait" && !float.IsNaN(n[0])) wait(n[0]);
		else Console.WriteLine("actions: drag X1 Y1 X2 Y2 | escape | click NAME | wait SECONDS");
		// A scene that has just loaded shows once its scripts have run a frame.
		if (loaded && !host.quit) host.frame();
		loaded = false;
	}

	// Presses the mouse at pixel (x1, y1), moves it to (x2, y2) over five frames and releases it.
	public static void drag(float x1, float y1, float x2, float y2)
	{
		Input.mousePosition = new Vector3(x1, y1, 0);
		// The press and the release each get a frame of their own, so the scripts see
		// GetButtonDown with the mouse at the start point and GetButtonUp at the end point.
		host.press("Fire1");
		host.frame();
		for (int i = 1; i <= 5; i++)
		{
			// Moves a fifth of the way each frame: from 640 to 440 the x values are 600, 560, 520,
			// 480 and 440.
			Input.mousePosition = new Vector3(x1 + (x2 - x1) * i / 5, y1 + (y2 - y1) * i / 5, 0);
			host.frame();
		}
		host.release("Fire1");
		host.frame();
	}

	public static void wait(float seconds)
	{
		// Each frame counts as 0.02 s here, so wait 5 runs 250 frames; while Time.timeScale is 0
		// those frames move no game time.
		for (int i = 0; i < seconds / 0.02f && !host.quit; i++) host.frame();
	}

	// The button on screen wired to the public method name.
	public static void click(string name)
	{
		// The first button in build order that has this name, is still in the scene and is active
		// wins. This matters for replay and loadhome, which are each built on two panels.
		foreach ((GameObject button, MonoBehaviour target) in buttons)
			if (button.name == name && host.objects.Contains(button) && button.activeInHierarchy)
			{
				target.GetType().GetMethod(name).Invoke(target, null);
				host.frame();
				return;
			}
		Console.WriteLine("no button " + name + " on screen");
	}

	public static void show()
	{
		List<GameObject> on = host.objects.Where(o => o.activeInHierarchy).ToList();
		Console.WriteLine("== scene " + Application.loadedLevel + (Application.loadedLevel == 0 ? ": menu" : ": game") + (Time.timeScale == 0 ? ", time stopped" : ""));
		Console.WriteLine("texts: " + string.Join(", ", on.Where(o => o.GetComponent<Text>() != null).Select(o => o.name + " " + o.GetComponent<Text>().text)));
		// Lists the active objects whose name ends in "panel", then every active Image with its
		// fill amount.
		Console.WriteLine("panels: " + string.Join(", ", on.Where(o => o.name.EndsWith("panel")).Select(o => o.name)
			.Concat(on.Where(o => o.GetComponent<Image>() != null).Select(o => o.name + " " + o.GetComponent<Image>().fillAmount.ToString("0.00", CultureInfo.InvariantCulture)))));
		Console.WriteLine("buttons: " + string.Join(", ", on.Where(o => o.GetComponent<Button>() != null).Select(o => o.name)));
		// Only tagged objects inside |x| < 10 and |y| < 6 are listed, which leaves out the four
		// quads built in play() and anything beyond them.
		Console.WriteLine("in play: " + string.Join(", ", on.Where(o => o.tag != "Untagged" && Math.Abs(o.transform.position.x) < 10 && Math.Abs(o.transform.position.y) < 6)
			.Select(o => string.Format(CultureInfo.InvariantCulture, "{0} ({1:0.0}, {2:0.0})", o.tag, o.transform.position.x, o.transform.position.y)
				+ (o.tag == "bow" ? string.Format(CultureInfo.InvariantCulture, " aiming {0:0} degrees", o.transform.eulerAngles.z) : ""))));
	}

	public static void build(int scene)
	{
		// Load has removed the old scene's objects, so the list starts empty for each build.
		buttons.Clear();
		loaded = true;
		if (scene == 0) menu();
		else play();
	}

	static void menu()
	{
		GameObject sound = make("soundeffects", null, 0, 0);
		SoundEffectManager effects = sound.AddComponent<SoundEffectManager>();
		effects.SoundPlay = sound.AddComponent<AudioSource>();
		// AudioSource prints these names when it plays them, and the tests look for those lines.
		effects.SoundClip1 = new AudioClip { name = "blast" };
		effects.SoundClip2 = new AudioClip { name = "shoot" };

		GameObject screen = make("menu", null, 0, 0);
		startpanel start = screen.AddComponent<startpanel>();
		button("nxtscreen", start, screen);
		button("powerbutton", start, screen);
		button("exit", start, screen);
		start.panel = powerpanel(start, screen);
		musicmanager music = screen.AddComponent<musicmanager>();
		buttonmanager musicbuttons = screen.AddComponent<buttonmanager>();
		// All four music and sound buttons invoke methods on the musicmanager; the two button
		// managers only receive the Button components.
		musicbuttons.musicenabled = button("music_enabled", music, screen);
		musicbuttons.musicdisabled = button("music_disabled", music, screen);
		soundbuttonmanager soundbuttons = screen.AddComponent<soundbuttonmanager>();
		soundbuttons.soundenabled = button("sound_enabled", music, screen);
		soundbuttons.sounddisabled = button("sound_disabled", music, screen);
	}

	static void play()
	{
		GameObject stoper = prefab("balloonstoper", "balloonstoper");
		// Its trigger box is 40 by 40, wider than the 21 units between the side quads.
		stoper.AddComponent<objectdestroyscript>().destroytime = 2;
		box(stoper, 40, 40, true);
		GameObject shot = prefab("arrow", "arrow");
		shot.transform.localPosition = new Vector3(0.6f, 0, 0);
		shot.AddComponent<arrow>().stoperanimation = stoper;
		placeholders(shot.GetComponent<arrow>());
		// Kinematic, so the host's physics does not move the arrow while that flag is set.
		body(shot, 0, 0, 1).isKinematic = true;
		box(shot, 1.2f, 0.2f, true);

		// The bow stands at (-7, -2.5), so a level shot flies along y = -2.5.
		GameObject bow = make("bow", null, -7, -2.5f);
		bow.tag = "bow";
		bowmanager bowscript = bow.AddComponent<bowmanager>();
		bowscript.arrow = shot;
		bowscript.mat = new Material();
		// The string's ends are 1.2 above and below the bow's pivot. Middle lies between them, and
		// arrowmiddle is its child.
		bowscript.start = make("start", bow, -0.139f, 1.2f).transform;
		bowscript.end = make("end", bow, -0.139f, -1.2f).transform;
		bowscript.middle = make("middle", bow, -0.139f, 0).transform;
		bowscript.arrowmiddle = make("arrowmiddle", bowscript.middle.gameObject, 0, 0).transform;

		// Fruit and hazards rise from below the screen.
		string[] rising = fruits.Concat(hazards).ToArray();
		for (int i = 0; i < rising.Length; i++)
		{
			GameObject item = prefab(rising[i], rising[i]);
			// Only fruit get a balloon script and its placeholders; hazards stay bare tagged
			// bodies.
			if (i < fruits.Length) placeholders(item.AddComponent<balloon>());
			// Every item rises at 1.5 units a second with no gravity and has a solid 1 by 1 box.
			body(item, 0, 1.5f, 0);
			box(item, 1, 1, false);
			baloonspwanpos spawner = make(rising[i] + "spawner", null, 0, -5.5f).AddComponent<baloonspwanpos>();
			spawner.ballon = item;
			// The delays cycle from 3 to 7 s: apple 3, bannana 4, stawberry 7, then watermelon 3
			// again and pendulum 3.
			spawner.delaytimer = 3 + i % 5;
		}
		GameObject wheel = prefab("wheel", "wheel");
		// A wheel moves left at 2 units a second and does not fall. Its spawner at (8, 4) waits 6
		// s.
		body(wheel, -2, 0, 0);
		wheelspwanpos wheels = make("wheelspawner", null, 8, 4).AddComponent<wheelspwanpos>();
		wheels.wheel = wheel;
		wheels.delaytimer = 6;

		// The quads round the play area, where missed arrows and escaping fruit end.
		float[,] quads = { { 0, 6.5f, 30, 1 }, { 0, -7.5f, 30, 1 }, { -10.5f, 0, 1, 20 }, { 10.5f, 0, 1, 20 } };
		for (int i = 0; i < 4; i++)
		{
			GameObject quad = make("quad", null, quads[i, 0], quads[i, 1]);
			quad.tag = "quad";
			quad.AddComponent<quadscript>();
			box(quad, quads[i, 2], quads[i, 3], true);
		}

		GameObject screen = make("hud", null, 0, 0);
		pausepanel panels = screen.AddComponent<pausepanel>();
		panels.arrowtext = text("arrows", screen);
		panels.scoretext = text("score", screen);
		button("resume_pause", panels, screen);
		panels.panel = make("pausepanel", screen, 0, 0);
		// replay is built on both the pause and game-over panels. loadhome is built on the pause
		// panel for pausepanel and on the game-over panel for startpanel.
		button("replay", panels, panels.panel);
		button("loadhome", panels, panels.panel);
		panels.panel_gameover = make("gameoverpanel", screen, 0, 0);
		panels.scoreboard = text("scoreboard", panels.panel_gameover);
		panels.highscore = text("highscore", panels.panel_gameover);
		button("replay", panels, panels.panel_gameover);
		panels.exitpanel = make("exitpanel", screen, 0, 0);
		button("exit", panels, panels.exitpanel);
		button("no", panels, panels.exitpanel);
		panels.timerpanel = make("timerpanel", screen, 0, 0);
		panels.timerimg = make("timerfill", panels.timerpanel, 0, 0).AddComponent<Image>();
		panels.timertext = text("timer", panels.timerpanel);
		startpanel start = screen.AddComponent<startpanel>();
		button("powerbutton", start, screen);
		button("loadhome", start, panels.panel_gameover);
		start.panel = powerpanel(start, screen);
	}

	// The power panel that startpanel.powerbutton opens, hidden at first.
	static GameObject powerpanel(startpanel start, GameObject parent)
	{
		GameObject panel = make("powerpanel", parent, 0, 0);
		button("power3x", start, panel);
		button("power2x", start, panel);
		button("unlimitedarrows", start, panel);
		button("powerbuttonfalse", start, panel);
		// Hidden after its buttons are added, so click skips those buttons while the panel is off.
		panel.SetActive(false);
		return panel;
	}

	static GameObject make(string name, GameObject parent, float x, float y)
	{
		GameObject go = new GameObject { name = name };
		// The object is parented first with worldPositionStays false, and then its local position
		// is set, so x and y are relative to the parent.
		if (parent != null) go.transform.SetParent(parent.transform, false);
		go.transform.localPosition = new Vector3(x, y, 0);
		return go;
	}

	static GameObject prefab(string name, string tag)
	{
		GameObject go = new GameObject { name = name, tag = tag };
		// The constructor has already put the object in host.objects. host.prefab takes it out, so
		// it never runs, collides or shows; only its Instantiate copies do.
		host.prefab(go);
		return go;
	}

	// Every effect and fruit-half field still empty gets a blank placeholder named after it.
	static void placeholders(MonoBehaviour script)
	{
		foreach (FieldInfo f in script.GetType().GetFields())
			if (f.FieldType == typeof(GameObject) && f.GetValue(script) == null) f.SetValue(script, prefab(f.Name, "Untagged"));
	}

	static Rigidbody2D body(GameObject go, float vx, float vy, float gravity)
	{
		Rigidbody2D rb = go.AddComponent<Rigidbody2D>();
		rb.velocity = new Vector2(vx, vy);
		rb.gravityScale = gravity;
		return rb;
	}

	static void box(GameObject go, float width, float height, bool trigger)
	{
		Collider2D c = go.AddComponent<Collider2D>();
		c.size = new Vector2(width, height);
		c.isTrigger = trigger;
	}

	static Button button(string method, MonoBehaviour target, GameObject parent)
	{
		GameObject go = make(method, parent, 0, 0);
		// The object takes the method's name, which is what click matches on.
		buttons.Add((go, target));
		return go.AddComponent<Button>();
	}

	static Text text(string name, GameObject parent)
	{
		return make(name, parent, 0, 0).AddComponent<Text>();
	}
}
