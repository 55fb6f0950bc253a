// The host's part of the engine stand-in (not an engine API): it runs frames the way the engine
// does (Start, Update, coroutines, OnGUI, then the end-of-frame destroys, captures and level load),
// sends the lifecycle messages by reflection, clones objects, feeds the mouse and keys, and clears
// everything for a test. The Example and the tests use it; the game's scripts do not.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		private class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator body;
			public int frame;
			public float until;
			public WWW www;
		}

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<GameObject> destroying = new List<GameObject>();
		internal static string levelToLoad;
		private static readonly List<Routine> routines = new List<Routine>();
		private static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
		private static int frameCount;

		// Every Debug.Log line, and what the stand-ins record (URLs opened, shares, toasts, ads, purchases).
		public static readonly List<string> log = new List<string>();

		/// <summary>
		/// Every frame advances time by this fixed step, whereas Unity measures deltaTime from real
		/// elapsed time.
		/// </summary>
		public static float frameTime = 1f / 60f;

		public static void Frame()
		{
			frameCount++;
			Time.deltaTime = frameTime;
			Time.time += frameTime;
			List<MonoBehaviour> live = Live();
			foreach (MonoBehaviour b in live)
			{
				if (b.live && !b.started)
				{
					b.started = true;
					if (Call(b, "Start") is IEnumerator routine) StartRoutine(b, routine);
				}
			}
			foreach (MonoBehaviour b in live)
			{
				if (b.live) Call(b, "Update");
			}
			foreach (Routine r in routines.ToList())
			{
				if (r.owner.dead || !r.owner.gameObject.activeInHierarchy) routines.Remove(r);
				else if (frameCount > r.frame && Time.time >= r.until && (r.www == null || r.www.Wait())) Step(r);
			}
			foreach (MonoBehaviour b in Live()) Call(b, "OnGUI");
			foreach (GameObject g in destroying.ToList()) Kill(g);
			destroying.Clear();
			Application.WriteCaptures();
			if (levelToLoad != null)
			{
				foreach (GameObject g in objects.Where(g => g.transform.parent == null && !g.keep).ToList()) Kill(g);
				Application.loadedLevelName = levelToLoad;
				levelToLoad = null;
			}
		}

		public static void Run(float seconds)
		{
			for (float t = 0; t < seconds; t += frameTime) Frame();
		}

		// Holds the mouse (or a finger) down at a screen point until Release.
		public static void Press(float x, float y)
		{
			Input.mousePosition = new Vector3(x, y);
			Input.held = true;
		}

		public static void Release()
		{
			Input.held = false;
			Input.up = true;
			Frame();
			Input.up = false;
		}

		// A tap (or click) at a screen point: down for one frame, released in the next.
		public static void Tap(float x, float y)
		{
			Press(x, y);
			Frame();
			Release();
		}

		public static void ReleaseKey(KeyCode key)
		{
			Input.keyUp = key;
			Frame();
			Input.keyUp = null;
		}

		public static void Pause(bool pause) { foreach (MonoBehaviour b in Live()) Call(b, "OnApplicationPause", pause); }

		public static void Quit() { foreach (MonoBehaviour b in Live()) Call(b, "OnApplicationQuit"); }

		// Removes every object and routine and starts the clock again; the save lives under dataPath.
		public static void Clear(string dataPath)
		{
			foreach (GameObject g in objects) g.destroyed = true;
			objects.Clear();
			destroying.Clear();
			routines.Clear();
			log.Clear();
			NotificationServices.scheduled.Clear();
			Application.captures.Clear();
			levelToLoad = null;
			Application.loadedLevelName = "";
			Time.time = 0;
			Input.held = Input.up = false;
			Application.persistentDataPath = dataPath;
		}

		internal static void Sync(GameObject g)
		{
			bool on = g.activeInHierarchy;
			foreach (Behaviour b in g.components.OfType<Behaviour>().ToList())
			{
				if (on && !b.awoken)
				{
					b.awoken = true;
					Call(b, "Awake");
				}
				bool want = on && b.mEnabled;
				if (want != b.live)
				{
					b.live = want;
					Call(b, want ? "OnEnable" : "OnDisable");
				}
			}
			foreach (Transform t in g.transform.children.ToList()) Sync(t.gameObject);
		}

		internal static void Send(GameObject g, string name, params object[] args)
		{
			if (!g.activeInHierarchy) return;
			bool received = false;
			foreach (MonoBehaviour b in g.components.OfType<MonoBehaviour>().ToList())
			{
				MethodInfo m = Method(b.GetType(), name, args.Length) ?? Method(b.GetType(), name, 0);
				if (m == null) continue;
				received = true;
				m.Invoke(b, BindingFlags.DoNotWrapExceptions, null, m.GetParameters().Length == 0 ? null : args, null);
			}
			if (!received) Debug.LogError("SendMessage " + name + " has no receiver!");
		}

		internal static object Call(Component target, string name, params object[] args)
		{
			MethodInfo m = Method(target.GetType(), name, args.Length);
			return m == null ? null : m.Invoke(target, BindingFlags.DoNotWrapExceptions, null, args, null);
		}

		internal static void StartRoutine(MonoBehaviour owner, IEnumerator body)
		{
			Routine r = new Routine { owner = owner, body = body };
			routines.Add(r);
			Step(r);
		}

		internal static GameObject Clone(GameObject original)
		{
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject copy = Copy(original, map);
			copy.name = original.name + "(Clone)";
			foreach (KeyValuePair<Object, Object> pair in map)
			{
				if (!(pair.Key is Component) || pair.Key is Transform) continue;
				for (Type t = pair.Key.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
				{
					// Every instance field is copied, private and unserialized ones too, and array
					// fields get new arrays; Unity's Instantiate copies only serialized fields and
					// leaves the rest at their defaults.
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						if (!f.IsInitOnly) f.SetValue(pair.Value, Remap(f.GetValue(pair.Key), map));
					}
				}
				if (pair.Key is Behaviour b) ((Behaviour)pair.Value).mEnabled = b.mEnabled;
			}
			Sync(copy);
			return copy;
		}

		private static GameObject Copy(GameObject original, Dictionary<Object, Object> map)
		{
			GameObject g = new GameObject(original.name) { active = original.active };
			g.transform.localPosition = original.transform.localPosition;
			g.transform.localScale = original.transform.localScale;
			map[original] = g;
			map[original.transform] = g.transform;
			foreach (Component c in original.components)
			{
				Component n = (Component)Activator.CreateInstance(c.GetType(), true);
				n.gameObject = g;
				g.components.Add(n);
				map[c] = n;
			}
			foreach (Transform t in original.transform.children)
			{
				Transform child = Copy(t.gameObject, map).transform;
				child.mParent = g.transform;
				g.transform.children.Add(child);
			}
			return g;
		}

		// A reference into the cloned hierarchy points at the clone; arrays are copied.
		private static object Remap(object value, Dictionary<Object, Object> map)
		{
			if (value is Object o && map.TryGetValue(o, out Object mapped)) return mapped;
			if (!(value is Array a)) return value;
			Array copy = (Array)a.Clone();
			for (int i = 0; i < copy.Length; i++) copy.SetValue(Remap(copy.GetValue(i), map), i);
			return copy;
		}

		private static void Kill(GameObject g)
		{
			if (g.dead) return;
			g.SetActive(false);
			g.transform.parent = null;
			foreach (Transform t in g.transform.children.ToList()) Kill(t.gameObject);
			g.destroyed = true;
			objects.Remove(g);
		}

		private static List<MonoBehaviour> Live()
		{
			return objects.ToList().SelectMany(g => g.components.OfType<MonoBehaviour>()).Where(b => b.live).ToList();
		}

		// Runs a routine to its next yield: null waits a frame, WaitForSeconds that much Time, WWW until done.
		private static void Step(Routine r)
		{
			if (!r.body.MoveNext())
			{
				routines.Remove(r);
				return;
			}
			r.frame = frameCount;
			r.until = r.body.Current is WaitForSeconds w ? Time.time + w.seconds : 0;
			r.www = r.body.Current as WWW;
		}

		private static MethodInfo Method(Type type, string name, int argc)
		{
			if (methods.TryGetValue((type, name, argc), out MethodInfo found)) return found;
			for (Type t = type; t != null && found == null; t = t.BaseType)
			{
				found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.FirstOrDefault(m => m.Name == name && m.GetParameters().Length == argc);
			}
			return methods[(type, name, argc)] = found;
		}
	}
}
