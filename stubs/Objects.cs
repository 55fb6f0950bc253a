// Stand-in for the Unity engine's object model (Object, GameObject, Component, Behaviour,
// MonoBehaviour, Transform). No engine can be had here: this keeps the hierarchy and the components,
// and Host sends them the messages that the engine would send.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

#pragma warning disable 660, 661

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;

		public virtual string name { get; set; }

		internal virtual bool dead { get { return destroyed; } }

		// A destroyed object compares equal to null, as in the engine.
		public static bool operator ==(Object a, Object b)
		{
			bool aNull = a is null || a.dead;
			bool bNull = b is null || b.dead;
			return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) { return !(a == b); }

		public static implicit operator bool(Object o) { return o != null; }

		/// <summary>
		/// Only a GameObject can be cloned in this stub; passing a component throws
		/// InvalidCastException, while Unity clones its object and returns the copied component.
		/// </summary>
		public static Object Instantiate(Object original) { return Host.Clone((GameObject)original); }

		/// <summary>
		/// Only a GameObject can be destroyed in this stub; a component throws
		/// InvalidCastException, while Unity removes just that component.
		/// </summary>
		public static void Destroy(Object obj) { Host.destroying.Add((GameObject)obj); }

		public static void DontDestroyOnLoad(Object obj) { ((GameObject)obj).keep = true; }
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool active = true;
		internal bool keep;

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			Host.objects.Add(this);
		}

		public Transform transform { get; private set; }

		public bool activeSelf { get { return active; } }

		public bool activeInHierarchy
		{
			get { return active && !dead && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public Animation animation { get { return GetComponent<Animation>(); } }

		public void SetActive(bool value)
		{
			active = value;
			Host.Sync(this);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T { gameObject = this };
			components.Add(c);
			Host.Sync(this);
			return c;
		}

		public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }

		public Component GetComponent(string type) { return components.FirstOrDefault(c => c.GetType().Name == type); }

		public void SendMessage(string methodName, object value) { Host.Send(this, methodName, value); }

		// Finds active objects only.
		public static GameObject Find(string name)
		{
			return Host.objects.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform { get { return gameObject.transform; } }

		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		internal override bool dead { get { return destroyed || gameObject.dead; } }

		public Animation animation { get { return gameObject.animation; } }

		public AudioSource audio { get { return GetComponent<AudioSource>(); } }

		public GUIText guiText { get { return GetComponent<GUIText>(); } }

		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }

		public Component GetComponent(string type) { return gameObject.GetComponent(type); }

		public void SendMessage(string methodName) { Host.Send(gameObject, methodName); }

		public void SendMessage(string methodName, object value) { Host.Send(gameObject, methodName, value); }
	}

	public class Behaviour : Component
	{
		internal bool mEnabled = true;
		internal bool awoken, live, started;

		public bool enabled
		{
			get { return mEnabled; }
			set { mEnabled = value; Host.Sync(gameObject); }
		}
	}

	public class MonoBehaviour : Behaviour
	{
		public void StartCoroutine(string methodName) { Host.StartRoutine(this, (IEnumerator)Host.Call(this, methodName)); }

		public void StartCoroutine(IEnumerator routine) { Host.StartRoutine(this, routine); }
	}

	public sealed class Transform : Component
	{
		internal readonly List<Transform> children = new List<Transform>();
		internal Transform mParent;

		public Vector3 localPosition { get; set; }

		public Vector3 localScale { get; set; } = Vector3.one;

		// The sum of the local positions up the parents (there is no rotation or scale here).
		public Vector3 position
		{
			get { return mParent == null ? localPosition : mParent.position + localPosition; }
		}

		public Transform parent
		{
			get { return mParent; }
			set
			{
				if (mParent != null) mParent.children.Remove(this);
				mParent = value;
				if (value != null) value.children.Add(this);
				Host.Sync(gameObject);
			}
		}

		public Transform root { get { return mParent == null ? this : mParent.root; } }

		public int childCount { get { return children.Count; } }

		public Transform GetChild(int index) { return children[index]; }

		public void Translate(float x, float y, float z) { localPosition += new Vector3(x, y, z); }
	}
}
