// Stand-in for the Unity engine, which is not rebuilt: only what the scripts in src/ call.
// Objects, components, scripts and the 2D transform chain (rotation about z only).
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// Unlike Unity's Object, this class does not overload ==, so a destroyed object does not
	/// compare equal to null. The host code checks destroyed flags or membership in host.objects
	/// instead.
	/// </summary>
	public class Object
	{
		internal static int count;
		internal int id = ++count;
		internal bool destroyed;
		public string name;

		public static GameObject Instantiate(GameObject original)
		{
			return host.instantiate(original, original.transform.position, original.transform.rotation);
		}

		public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
		{
			return host.instantiate(original, position, rotation);
		}

		// Destroy waits until the end of the frame.
		public static void Destroy(Object obj)
		{
			if (obj != null) host.doomed.Add(obj);
		}

		public static void DontDestroyOnLoad(Object target)
		{
			// Takes only a GameObject; Unity also accepts a component and keeps that component's
			// object.
			Transform t = ((GameObject)target).transform;
			while (t.parent != null) t = t.parent;
			t.gameObject.kept = true;
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public Transform transform;
		internal List<Component> components = new List<Component>();
		internal bool inscene = true, kept;
		bool active = true;

		public GameObject()
		{
			name = "GameObject";
			transform = new Transform();
			transform.gameObject = this;
			components.Add(transform);
			host.objects.Add(this);
		}

		public bool activeSelf { get { return active; } }

		public bool activeInHierarchy
		{
			get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			// Unlike Unity, activating an object here runs neither Awake nor OnEnable.
			active = value;
		}

		public T GetComponent<T>() where T : Component
		{
			foreach (Component c in components)
				if (c is T found) return found;
			return null;
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			if (inscene && activeInHierarchy) host.call(c, "Awake");
			return c;
		}

		public void SendMessage(string methodName, object value, SendMessageOptions options)
		{
			foreach (Component c in components.ToArray()) host.call(c, methodName, value);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public Transform transform { get { return gameObject.transform; } }

		public string tag { get { return gameObject.tag; } }

		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}

		internal Component copy(GameObject to)
		{
			Component c = (Component)MemberwiseClone();
			c.gameObject = to;
			c.id = ++count;
			return c;
		}
	}

	public class MonoBehaviour : Component
	{
		internal bool started;

		// Runs the routine up to its first yield at once.
		public void StartCoroutine(IEnumerator routine)
		{
			host.startroutine(this, routine);
		}
	}

	public class Transform : Component
	{
		Vector3 local;
		float angle;
		Transform up;
		internal List<Transform> children = new List<Transform>();

		public Vector3 localPosition { get { return local; } set { local = value; } }

		public Vector3 position
		{
			get
			{
				if (up == null) return local;
				Vector3 p = up.position;
				Vector2 d = turn(local.x, local.y, up.worldangle);
				return new Vector3(p.x + d.x, p.y + d.y, p.z + local.z);
			}
			set
			{
				if (up == null) { local = value; return; }
				Vector3 p = up.position;
				Vector2 d = turn(value.x - p.x, value.y - p.y, -up.worldangle);
				local = new Vector3(d.x, d.y, value.z - p.z);
			}
		}

		internal float worldangle
		{
			get { return up == null ? angle : up.worldangle + angle; }
			set { angle = up == null ? value : value - up.worldangle; }
		}

		public Vector3 eulerAngles
		{
			get { return new Vector3(0, 0, worldangle); }
			set { worldangle = value.z; }
		}

		public Quaternion rotation { get { return new Quaternion { degrees = worldangle }; } }

		// Setting the parent keeps the world position and angle.
		public Transform parent { get { return up; } set { SetParent(value, true); } }

		public void SetParent(Transform p, bool worldPositionStays)
		{
			Vector3 w = position;
			float a = worldangle;
			if (up != null) up.children.Remove(this);
			up = p;
			if (p != null) p.children.Add(this);
			if (worldPositionStays) { position = w; worldangle = a; }
		}

		internal static Vector2 turn(float x, float y, float degrees)
		{
			float r = degrees * Mathf.PI / 180;
			return new Vector2(x * System.MathF.Cos(r) - y * System.MathF.Sin(r), x * System.MathF.Sin(r) + y * System.MathF.Cos(r));
		}
	}
}
