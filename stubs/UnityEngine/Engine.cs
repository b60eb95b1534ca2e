// The host's part of the Unity engine stand-in: the levels, the player loop (Awake, the physics
// stand-in, Update, Destroy, LoadLevel) and the small API that the start (example/) and the tests use.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		// An exact binary fraction of a second, so whole seconds add up exactly.
		public const float FrameTime = 1f / 32;

		static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<(Object obj, double due)> destroys = new List<(Object, double)>();
		static readonly List<(string name, Action build)> levels = new List<(string, Action)>();
		static int made;
		static double now;
		static bool building;
		internal static int? pendingLevel;

		internal static int Register(GameObject go)
		{
			objects.Add(go);
			return made++;
		}

		static bool Live(GameObject go) { return !go.destroyed && !go.asset && go.activeInHierarchy; }

		// The active objects of the scene, in creation order.
		public static IEnumerable<GameObject> Scene() { return objects.Where(Live); }

		// Calls a script's method by name, private or public; an exception is printed and play goes on.
		internal static void Call(MonoBehaviour m, string method)
		{
			MethodInfo info = m.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
			if (info == null) return;
			try { info.Invoke(m, null); }
			catch (TargetInvocationException e) { Console.Error.WriteLine(e.InnerException); }
		}

		// Awake runs once per component of a live object, never while the host builds a level.
		internal static void Wake(GameObject go, bool children)
		{
			if (building || !Live(go)) return;
			foreach (Component c in go.components.ToList())
			{
				if (c.awoken || c.destroyed) continue;
				c.awoken = true;
				if (c is MonoBehaviour m) Call(m, "Awake");
			}
			if (children)
				foreach (Transform t in go.transform.children.ToList()) Wake(t.gameObject, true);
		}

		internal static void DestroyLater(Object obj, float t) { destroys.Add((obj, now + t)); }

		internal static void DestroyNow(Object obj)
		{
			if (obj == null || obj.destroyed) return;
			obj.destroyed = true;
			if (obj is Component c) c.gameObject.components.Remove(c);
			if (!(obj is GameObject go)) return;
			go.transform.parent = null;
			foreach (Transform t in go.transform.children.ToList()) DestroyNow(t.gameObject);
			foreach (Component comp in go.components) comp.destroyed = true;
			objects.Remove(go);
		}

		static void DestroyDue()
		{
			List<(Object obj, double due)> due = destroys.FindAll(d => d.due <= now);
			destroys.RemoveAll(d => d.due <= now);
			foreach ((Object obj, double _) in due) DestroyNow(obj);
		}

		// The box of an object: its sprite's size (else 1x1) times its scale, centred on its position.
		internal static Vector3 Box(GameObject go)
		{
			SpriteRenderer r = go.GetComponent<SpriteRenderer>();
			Vector3 size = r != null && r.sprite != null ? r.sprite.bounds.size : Vector3.one;
			Vector3 scale = go.transform.localScale;
			return new Vector3(size.x * Math.Abs(scale.x), size.y * Math.Abs(scale.y), 0);
		}

		internal static bool Holds(GameObject go, Vector3 point)
		{
			Vector3 box = Box(go), p = go.transform.position;
			return Math.Abs(point.x - p.x) <= box.x / 2 && Math.Abs(point.y - p.y) <= box.y / 2;
		}

		// The physics stand-in: two non-kinematic bodies whose boxes overlap are pushed apart along x,
		// and both get OnCollisionEnter2D.
		static void PhysicsStep()
		{
			List<GameObject> bodies = Scene().Where(go => go.GetComponent<Collider2D>() != null
				&& go.GetComponent<Rigidbody2D>() != null && !go.GetComponent<Rigidbody2D>().isKinematic).ToList();
			for (int i = 0; i < bodies.Count; i++)
				for (int j = i + 1; j < bodies.Count; j++)
				{
					Transform a = bodies[i].transform, b = bodies[j].transform;
					Vector3 sa = Box(a.gameObject), sb = Box(b.gameObject);
					float overlap = (sa.x + sb.x) / 2 - Math.Abs(a.position.x - b.position.x);
					if (overlap <= 0 || (sa.y + sb.y) / 2 <= Math.Abs(a.position.y - b.position.y)) continue;
					Vector3 push = new Vector3(a.position.x <= b.position.x ? overlap / 2 : -overlap / 2, 0, 0);
					a.position = a.position - push;
					b.position = b.position + push;
					a.gameObject.SendMessage("OnCollisionEnter2D");
					b.gameObject.SendMessage("OnCollisionEnter2D");
				}
		}

		// Host API: the levels in order, loaded by name or index.
		public static void AddLevel(string name, Action build) { levels.Add((name, build)); }

		internal static int LevelIndex(string name) { return levels.FindIndex(l => l.name == name); }

		// Every object not kept by DontDestroyOnLoad goes, the level is built, then Awake runs.
		public static void Load(int index)
		{
			pendingLevel = null;
			foreach (GameObject go in objects.Where(go => go.transform.parent == null && !go.kept).ToList()) DestroyNow(go);
			building = true;
			try { levels[index].build(); }
			finally { building = false; }
			Application.loadedLevel = index;
			foreach (GameObject go in objects.ToList()) Wake(go, false);
			DestroyDue();
		}

		// Marks an object the host built as an asset: outside the scene, only Instantiate copies it in.
		public static void Prefab(GameObject go)
		{
			go.asset = true;
			foreach (Transform t in go.transform.children) Prefab(t.gameObject);
		}

		public static void Frame()
		{
			now += FrameTime;
			PhysicsStep();
			foreach (MonoBehaviour m in Scene().SelectMany(go => go.components.OfType<MonoBehaviour>()).ToList())
				if (m.awoken && !m.destroyed && Live(m.gameObject)) Call(m, "Update");
			DestroyDue();
			if (pendingLevel != null) Load(pendingLevel.Value);
		}

		public static void Wait(float seconds)
		{
			for (int i = 0; i < Math.Round(seconds / FrameTime); i++) Frame();
		}

		// A press of the left button on the screen pixel that shows this world point, for one frame.
		public static void Tap(Vector3 world)
		{
			Camera cam = Camera.main;
			float height = 2 * cam.orthographicSize, width = height * Screen.width / Screen.height;
			Vector3 c = cam.transform.position;
			Input.mousePosition = new Vector3(((world.x - c.x) / width + 0.5f) * Screen.width, ((world.y - c.y) / height + 0.5f) * Screen.height, 0);
			Input.buttonDown = true;
			try { Frame(); }
			finally { Input.buttonDown = false; }
		}

		// The screen: every active object with its position and sprite, children indented.
		public static void Show(TextWriter output)
		{
			foreach (GameObject go in Scene().Where(go => go.transform.parent == null)) Show(output, go, "");
		}

		static void Show(TextWriter output, GameObject go, string indent)
		{
			SpriteRenderer r = go.GetComponent<SpriteRenderer>();
			output.WriteLine(indent + go.name + " " + go.transform.position + (r != null && r.sprite != null ? " " + r.sprite.name : ""));
			foreach (Transform t in go.transform.children)
				if (t.gameObject.activeSelf) Show(output, t.gameObject, indent + "  ");
		}

		// For tests: every object, level, pending destroy and stored pref goes.
		public static void Reset()
		{
			foreach (GameObject go in objects.ToList()) DestroyNow(go);
			destroys.Clear();
			levels.Clear();
			PlayerPrefs.values.Clear();
			pendingLevel = null;
			Input.buttonDown = false;
			Screen.width = 1280;
			Screen.height = 720;
		}
	}
}
