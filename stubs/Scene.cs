// Stand-in for the Unity engine, not the engine itself: a plain scene of objects and components
// that a host (the example or a test) drives frame by frame through Engine.Step. It has no
// rendering, no physics simulation and no scene files.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		// As in Unity, a destroyed object counts as false and equals null.
		public static implicit operator bool (Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }
		public static bool operator == (Object a, Object b) { return !a || !b ? !a && !b : ReferenceEquals(a, b); }
		public static bool operator != (Object a, Object b) { return !(a == b); }
		public override bool Equals (object o) { return ReferenceEquals(this, o); }
		public override int GetHashCode () { return base.GetHashCode(); }

		// Copies a GameObject and its components' public fields into the scene, then wakes the copies.
		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation)
		{
			GameObject source = (GameObject) original;
			GameObject copy = new GameObject(source.name + "(Clone)");
			copy.tag = source.tag;
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			copy.transform.localScale = source.transform.localScale;
			foreach (Component c in source.components)
				if (c && !(c is Transform))
				{
					Component clone = (Component) Activator.CreateInstance(c.GetType());
					foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
						f.SetValue(clone, f.GetValue(c));
					clone.Cloned();
					copy.Attach(clone);
				}
			foreach (Component c in copy.components.ToList())
				Engine.Send(c, "Awake");
			return copy;
		}

		public static void Destroy (Object obj)
		{
			if (!obj)
				return;
			obj.destroyed = true;
			if (obj is GameObject go)
			{
				foreach (Component c in go.components)
					c.destroyed = true;
				Engine.scene.Remove(go);
			}
		}
	}

	public sealed class GameObject : Object
	{
		public string tag = "Untagged";
		internal readonly List<Component> components = new List<Component>();
		readonly bool prefab;

		public GameObject (string name) : this(name, false) {}

		GameObject (string name, bool prefab)
		{
			this.name = name;
			this.prefab = prefab;
			Attach(new Transform());
			if (!prefab)
				Engine.scene.Add(this);
		}

		// Host: a prefab stays out of the scene; it is neither updated nor found, and its components
		// are not woken. Instantiate puts copies of it into the scene.
		public static GameObject CreatePrefab (string name) { return new GameObject(name, true); }

		public GameObject gameObject { get { return this; } }
		public Transform transform { get { return (Transform) components[0]; } }
		public Renderer renderer { get { return (Renderer) GetComponent(typeof(Renderer)); } }
		public AudioSource audio { get { return (AudioSource) GetComponent(typeof(AudioSource)); } }

		public Component GetComponent (Type type)
		{
			return components.FirstOrDefault(c => c && type.IsInstanceOfType(c));
		}

		public T AddComponent<T> () where T : Component { return (T) AddComponent(typeof(T)); }

		public Component AddComponent (Type type)
		{
			foreach (RequireComponent required in type.GetCustomAttributes(typeof(RequireComponent), true))
				if (GetComponent(required.type) == null)
					AddComponent(required.type);
			Component c = Attach((Component) Activator.CreateInstance(type));
			if (!prefab)
				Engine.Send(c, "Awake");
			return c;
		}

		internal Component Attach (Component c)
		{
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public static GameObject FindWithTag (string tag)
		{
			return Engine.scene.FirstOrDefault(g => g.tag == tag);
		}

		public static GameObject[] FindGameObjectsWithTag (string tag)
		{
			return Engine.scene.Where(g => g.tag == tag).ToArray();
		}

		// Calls the method on each component that has it; the host sends physics messages this way.
		public void SendMessage (string methodName, object value)
		{
			foreach (Component c in components.ToList())
				if (c)
					Engine.Send(c, methodName, value);
		}
	}

	public class Component : Object
	{
		internal bool started;
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public Renderer renderer { get { return gameObject.renderer; } }
		public Component GetComponent (Type type) { return gameObject.GetComponent(type); }
		internal virtual void Cloned () {}
	}

	public class Behaviour : Component {}

	public class MonoBehaviour : Behaviour
	{
		// The first step runs at once; the rest run one a frame, after Update.
		public void StartCoroutine (IEnumerator routine)
		{
			if (routine.MoveNext())
				Engine.coroutines.Add((this, routine, Time.frameCount));
		}
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		public Vector3 localScale = new Vector3(1, 1, 1);
		// Nothing is parented here, so the local position is the position.
		public Vector3 localPosition { get { return position; } set { position = value; } }
	}

	// Host: the scene and the frame step, in Unity's order.
	public static class Engine
	{
		internal static readonly List<GameObject> scene = new List<GameObject>();
		internal static readonly List<(MonoBehaviour owner, IEnumerator routine, int frame)> coroutines = new List<(MonoBehaviour, IEnumerator, int)>();

		public static void Step ()
		{
			List<Component> pending;
			while ((pending = Live().Where(c => !c.started).ToList()).Count > 0)
				foreach (Component c in pending)
				{
					c.started = true;
					Send(c, "Start");
				}
			List<Component> frame = Live();
			if (Time.timeScale != 0)
				SendAll(frame, "FixedUpdate");
			SendAll(frame, "Update");
			foreach (var co in coroutines.ToList())
				if (co.frame < Time.frameCount && (!co.owner || !co.routine.MoveNext()))
					coroutines.Remove(co);
			GUI.drawn.Clear();
			GUI.inPass = true;
			SendAll(frame, "OnGUI");
			GUI.inPass = false;
			GUI.clicked = null;
			Input.EndFrame();
			Time.frameCount++;
		}

		// Host: an empty scene, with input, time, GUI and application state as at start.
		public static void Reset ()
		{
			Unload();
			Input.Clear();
			GUI.drawn.Clear();
			Time.timeScale = 1;
			Screen.showCursor = true;
			Application.loadedLevel = 0;
			Application.isLoadingLevel = false;
			Application.quitRequested = false;
		}

		internal static void Unload ()
		{
			foreach (GameObject g in scene.ToList())
				Object.Destroy(g);
			coroutines.Clear();
		}

		internal static List<Component> Live ()
		{
			return scene.SelectMany(g => g.components).Where(c => c).ToList();
		}

		// Skips what an earlier call in the same pass destroyed.
		static void SendAll (List<Component> components, string method)
		{
			foreach (Component c in components)
				if (c)
					Send(c, method);
		}

		internal static void Send (Component c, string method, params object[] args)
		{
			MethodInfo m = c.GetType().GetMethod(method, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
			if (m != null && m.GetParameters().Length == args.Length)
				m.Invoke(c, BindingFlags.DoNotWrapExceptions, null, args, null);
		}
	}
}
