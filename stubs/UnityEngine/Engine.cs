// Stand-in for the Unity engine, which is not rebuilt: the frame loop, time, input, scenes and
// saved settings that src/ calls, and the few levers of the host program (the `host` class).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class host
	{
		public static List<GameObject> objects = new List<GameObject>();
		public static bool quit;
		internal static List<Object> doomed = new List<Object>();
		internal static int nextscene = -1;
		static Action<int> builder;
		static double time;
		static List<routine> routines = new List<routine>();
		static HashSet<long> touching = new HashSet<long>();

		class routine
		{
			public MonoBehaviour owner;
			public IEnumerator steps;
			public double wake;
		}

		// Starts the program afresh with builder filling scene i, and loads scene 0.
		public static void boot(Action<int> build)
		{
			foreach (GameObject go in objects.ToArray()) remove(go);
			routines.Clear();
			doomed.Clear();
			time = 0;
			Time.timeScale = 1;
			quit = false;
			Input.next.Clear();
			builder = build;
			load(0);
		}

		// A prefab stays outside the scene: it neither runs nor collides.
		public static void prefab(GameObject go)
		{
			go.inscene = false;
			objects.Remove(go);
		}

		public static void press(string button) { Input.next.Add("down " + button); }

		public static void release(string button) { Input.next.Add("up " + button); }

		public static void key(KeyCode key) { Input.next.Add("key " + key); }

		// One frame of 0.02 s of game time times Time.timeScale.
		public static void frame()
		{
			Input.now = Input.next;
			Input.next = new HashSet<string>();
			// Unlike Unity, which measures deltaTime from the real clock, every frame here lasts
			// exactly 0.02 s times timeScale.
			Time.deltaTime = 0.02f * Time.timeScale;
			time += Time.deltaTime;
			if (Time.deltaTime > 0) physics();
			foreach (MonoBehaviour mb in live<MonoBehaviour>())
				if (!mb.started) { mb.started = true; call(mb, "Start"); }
			foreach (MonoBehaviour mb in live<MonoBehaviour>())
				if (mb.started && !mb.destroyed && mb.gameObject.activeInHierarchy) call(mb, "Update");
			foreach (routine r in routines.ToArray())
				if (time >= r.wake && routines.Contains(r) && !r.owner.destroyed) step(r);
			foreach (Object o in doomed.ToArray())
			{
				if (o is GameObject go) remove(go);
				else if (o is Component c) { c.destroyed = true; c.gameObject.components.Remove(c); }
			}
			doomed.Clear();
			routines.RemoveAll(r => r.owner.destroyed);
			if (nextscene >= 0) load(nextscene);
		}

		// The components of type T on active objects, as they stand now.
		static List<T> live<T>()
		{
			return objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<T>()).ToList();
		}

		static void physics()
		{
			float dt = Time.deltaTime;
			foreach (GameObject go in objects.Where(o => o.activeInHierarchy))
			{
				Rigidbody2D rb = go.GetComponent<Rigidbody2D>();
				if (rb == null || rb.isKinematic) continue;
				rb.velocity.y -= 9.81f * rb.gravityScale * dt;
				Vector3 p = go.transform.position;
				go.transform.position = new Vector3(p.x + rb.velocity.x * dt, p.y + rb.velocity.y * dt, p.z);
			}
			List<Collider2D> boxes = live<Collider2D>();
			HashSet<long> now = new HashSet<long>();
			for (int i = 0; i < boxes.Count; i++)
				for (int j = i + 1; j < boxes.Count; j++)
				{
					Collider2D a = boxes[i], b = boxes[j];
					Vector3 pa = a.transform.position, pb = b.transform.position;
					if (a.GetComponent<Rigidbody2D>() == null && b.GetComponent<Rigidbody2D>() == null) continue;
					// Only box overlap is tested. Unlike Unity, solid bodies are never pushed
					// apart and pass through each other, and only the Enter message is sent, once
					// per new overlap.
					if (Math.Abs(pa.x - pb.x) * 2 > a.size.x + b.size.x || Math.Abs(pa.y - pb.y) * 2 > a.size.y + b.size.y) continue;
					long pair = (long)Math.Min(a.id, b.id) << 32 | (long)Math.Max(a.id, b.id);
					now.Add(pair);
					if (touching.Contains(pair)) continue;
					if (a.isTrigger || b.isTrigger)
					{
						a.gameObject.SendMessage("OnTriggerEnter2D", b, SendMessageOptions.DontRequireReceiver);
						b.gameObject.SendMessage("OnTriggerEnter2D", a, SendMessageOptions.DontRequireReceiver);
					}
					else
					{
						a.gameObject.SendMessage("OnCollisionEnter2D", new Collision2D { gameObject = b.gameObject }, SendMessageOptions.DontRequireReceiver);
						b.gameObject.SendMessage("OnCollisionEnter2D", new Collision2D { gameObject = a.gameObject }, SendMessageOptions.DontRequireReceiver);
					}
				}
			touching = now;
		}

		// Unity calls a script's message methods, public or private; an error in one is printed
		// and the frame goes on.
		internal static void call(Component c, string method, params object[] args)
		{
			MethodInfo m = c.GetType().GetMethod(method, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
			// A message method whose parameter count differs from the arguments is skipped. Unity
			// also calls OnCollisionEnter2D or OnTriggerEnter2D when they are declared without a
			// parameter.
			if (!(c is MonoBehaviour) || m == null || m.GetParameters().Length != args.Length) return;
			try
			{
				m.Invoke(c, args);
			}
			catch (TargetInvocationException e)
			{
				Console.WriteLine("error in " + c.GetType().Name + "." + method + ": " + e.InnerException.Message);
			}
		}

		internal static void startroutine(MonoBehaviour owner, IEnumerator steps)
		{
			routine r = new routine { owner = owner, steps = steps };
			routines.Add(r);
			step(r);
		}

		static void step(routine r)
		{
			if (!r.steps.MoveNext()) routines.Remove(r);
			else r.wake = time + (r.steps.Current is WaitForSeconds w ? w.seconds : 0);
		}

		// A copy of the original in the scene, with its tag, children and components; Awake runs
		// on an active copy.
		internal static GameObject instantiate(GameObject original, Vector3 position, Quaternion rotation)
		{
			GameObject go = copy(original, null);
			go.transform.position = position;
			go.transform.eulerAngles = new Vector3(0, 0, rotation.degrees);
			foreach (MonoBehaviour mb in all(go).SelectMany(o => o.components.OfType<MonoBehaviour>()))
				if (mb.gameObject.activeInHierarchy) call(mb, "Awake");
			return go;
		}

		static GameObject copy(GameObject original, Transform parent)
		{
			GameObject go = new GameObject { name = original.name, tag = original.tag };
			go.SetActive(original.activeSelf);
			go.transform.SetParent(parent, false);
			go.transform.localPosition = original.transform.localPosition;
			go.transform.eulerAngles = original.transform.eulerAngles;
			foreach (Component c in original.components)
				if (!(c is Transform)) go.components.Add(c.copy(go));
			foreach (Transform child in original.transform.children) copy(child.gameObject, go.transform);
			return go;
		}

		static IEnumerable<GameObject> all(GameObject go)
		{
			return new[] { go }.Concat(go.transform.children.SelectMany(t => all(t.gameObject)));
		}

		static void remove(GameObject go)
		{
			foreach (GameObject o in all(go).ToList())
			{
				o.destroyed = true;
				objects.Remove(o);
				foreach (Component c in o.components) c.destroyed = true;
			}
			if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
		}

		// Every object that DontDestroyOnLoad did not keep goes, and the builder fills scene i.
		static void load(int i)
		{
			nextscene = -1;
			foreach (GameObject go in objects.ToArray())
				if (go.transform.parent == null && !go.kept) remove(go);
			routines.RemoveAll(r => r.owner.destroyed);
			Application.loadedLevel = i;
			builder(i);
		}
	}

	public static class Time
	{
		public static float deltaTime, timeScale = 1;
	}

	public enum KeyCode { Escape }

	public enum SendMessageOptions { DontRequireReceiver }

	// A button or key that the host presses is down for the one frame after.
	public static class Input
	{
		public static Vector3 mousePosition;
		internal static HashSet<string> now = new HashSet<string>(), next = new HashSet<string>();

		public static bool GetButtonDown(string buttonName) { return now.Contains("down " + buttonName); }

		public static bool GetButtonUp(string buttonName) { return now.Contains("up " + buttonName); }

		public static bool GetKeyDown(KeyCode key) { return now.Contains("key " + key); }
	}

	public static class Screen
	{
		/// <summary>
		/// Fixed at 1280 by 720, unlike Unity's Screen, which reports the real window size.
		/// </summary>
		public static int width = 1280, height = 720, sleepTimeout;
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	public static class Application
	{
		public static int loadedLevel;

		/// <summary>
		/// Unity ignores Quit in the editor; here it always sets host.quit, which ends Main's loop.
		/// </summary>
		public static void Quit() { host.quit = true; }
	}

	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	// Floats kept in a small text file, one "key=value" a line; the host may point it elsewhere.
	public static class PlayerPrefs
	{
		static string file = "playerprefs.txt";
		static Dictionary<string, float> values;

		public static string path { get { return file; } set { file = value; values = null; } }

		static Dictionary<string, float> saved()
		{
			if (values != null) return values;
			values = new Dictionary<string, float>();
			if (File.Exists(file))
				foreach (string[] kv in File.ReadAllLines(file).Select(l => l.Split('=')))
					values[kv[0]] = float.Parse(kv[1], CultureInfo.InvariantCulture);
			return values;
		}

		public static bool HasKey(string key) { return saved().ContainsKey(key); }

		public static float GetFloat(string key) { return GetFloat(key, 0); }

		public static float GetFloat(string key, float defaultValue)
		{
			return saved().TryGetValue(key, out float v) ? v : defaultValue;
		}

		public static void SetFloat(string key, float value)
		{
			saved()[key] = value;
			// Unlike Unity, which writes PlayerPrefs on Save or on a normal quit, every SetFloat
			// here rewrites the file at once.
			File.WriteAllLines(file, values.Select(kv => kv.Key + "=" + kv.Value.ToString(CultureInfo.InvariantCulture)));
		}
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		// The scene loads at the end of the frame.
		public static void LoadScene(int sceneBuildIndex) { host.nextscene = sceneBuildIndex; }
	}
}
