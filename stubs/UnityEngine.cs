// Stand-in for the Unity engine's object model and player loop: Object, GameObject, Component, MonoBehaviour, Transform, and Engine.Frame() for the host.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name = "";
		internal bool destroyed;

		public static implicit operator bool(Object o) { return o != null && !o.destroyed; }

		public static void Destroy(Object obj, float t = 0)
		{
			if (obj) Engine.destroys.Add(new Engine.Timed { target = obj, due = Time.now + t });
		}

		/// <summary>An active copy of a GameObject and its children, with their components' field values.</summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			Dictionary<object, object> map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			GameObject copy = Engine.Copy((GameObject)original, map);
			foreach (KeyValuePair<object, object> pair in map.ToList())
				if (pair.Key is Component && !(pair.Key is Transform)) Engine.CopyFields((Component)pair.Key, (Component)pair.Value, map);
			copy.name += "(Clone)";
			// Every copy is made active here, unlike Unity, where a clone keeps the original's
			// active state.
			copy.activeSelf = true;
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}

		public static void DontDestroyOnLoad(Object target)
		{
			(target as GameObject ?? ((Component)target).gameObject).kept = true;
		}
	}

	public enum PrimitiveType { Sphere, Capsule, Cylinder, Cube, Plane, Quad }

	public sealed class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		internal bool activeSelf = true, kept;
		/// <summary>
		/// Any tag string is accepted here, unlike Unity, which throws when a tag is not defined.
		/// </summary>
		public string tag = "Untagged";
		public Transform transform;

		public GameObject(string name = "GameObject")
		{
			// A GameObject made without a name is called GameObject here, unlike Unity's New Game
			// Object.
			this.name = name;
			Engine.objects.Add(this);
			transform = AddComponent<Transform>();
		}

		public GameObject gameObject { get { return this; } }
		public bool active { get { return activeSelf; } }
		public bool activeInHierarchy { get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive(bool value)
		{
			bool was = activeInHierarchy;
			activeSelf = value;
			if (was != activeInHierarchy)
				foreach (MonoBehaviour b in Engine.InChildren<MonoBehaviour>(this))
					if (b.awoken && b.enabled) Engine.Call(b, value ? "OnEnable" : "OnDisable");
		}

		public static GameObject Find(string name)
		{
			// Only whole names match here, unlike Unity, which follows a name containing a slash
			// as a path.
			return Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
		}

		public static GameObject CreatePrimitive(PrimitiveType type)
		{
			GameObject g = new GameObject(type.ToString());
			// Only a plain Collider is added here, unlike Unity, which also adds a mesh filter, a
			// renderer and a collider of the primitive's shape.
			g.AddComponent<Collider>();
			return g;
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		internal Component AddComponent(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			// The name is copied once here, unlike Unity, where a component's name is always its
			// object's current name; Instantiate renames the object after its components were
			// added.
			c.name = name;
			components.Add(c);
			// Awake and OnEnable wait for the next Engine.Frame here, unlike Unity, which calls
			// them inside AddComponent when the object is active.
			if (c is MonoBehaviour) Engine.fresh.Add((MonoBehaviour)c);
			return c;
		}

		public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }
		public Component GetComponent(Type type) { return components.FirstOrDefault(type.IsInstanceOfType); }
		public bool CompareTag(string tag) { return this.tag == tag; }

		/// <summary>Calls the method of that name, private ones too, on each MonoBehaviour of the object.</summary>
		public void SendMessage(string methodName, object value = null)
		{
			// A message that no behaviour has is dropped silently here, unlike Unity, which by
			// default logs an error when nothing receives it.
			foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToList()) Engine.Call(b, methodName, value);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
		public T[] GetComponentsInChildren<T>() { return Engine.InChildren<T>(gameObject).ToArray(); }
	}

	public class Behaviour : Component
	{
		bool on = true;
		public bool enabled
		{
			get { return on; }
			set
			{
				if (on == value) return;
				on = value;
				MonoBehaviour b = this as MonoBehaviour;
				if (b != null && b.awoken && gameObject.activeInHierarchy) Engine.Call(b, value ? "OnEnable" : "OnDisable");
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		/// <summary>Calls the method by name after that many seconds of game time, unless this is destroyed first.</summary>
		public void Invoke(string methodName, float time)
		{
			Engine.invokes.Add(new Engine.Timed { target = this, due = Time.now + time, method = methodName });
		}

		public static void print(object message) { Debug.Log(message); }
	}

	public class Transform : Component
	{
		Transform parentTransform;
		internal List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				if (parentTransform != null) parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null) value.children.Add(this);
			}
		}

		public Vector3 position
		{
			// The parent's scale is left out here, unlike Unity: under a parent scaled by 2, a
			// child at local x 1 is 1 unit away, not 2.
			get { return parent == null ? localPosition : parent.position + parent.rotation * localPosition; }
			set { localPosition = parent == null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position); }
		}

		public Quaternion rotation
		{
			get { return parent == null ? localRotation : parent.rotation * localRotation; }
			set { localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value; }
		}

		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
		public Vector3 localEulerAngles { get { return localRotation.eulerAngles; } set { localRotation = Quaternion.Euler(value); } }
		public Vector3 forward { get { return rotation * Vector3.forward; } }
		public Vector3 up { get { return rotation * Vector3.up; } }

		/// <summary>Moves along the object's own axes.</summary>
		public void Translate(float x, float y, float z) { position += rotation * new Vector3(x, y, z); }
	}

	/// <summary>What Unity's player loop does, one frame a call; the host drives it.</summary>
	public static class Engine
	{
		internal class Timed { public Object target; public double due; public string method; }

		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<MonoBehaviour> fresh = new List<MonoBehaviour>();
		internal static List<Timed> invokes = new List<Timed>(), destroys = new List<Timed>();
		internal static string pendingLevel;
		static Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		/// <summary>Builds the named scene's objects; the host registers it.</summary>
		public static Action<string> BuildScene;

		public static void Frame()
		{
			Time.Advance();
			foreach (MonoBehaviour b in fresh.ToList())
				if (b && !b.awoken && b.gameObject.activeInHierarchy)
				{
					b.awoken = true;
					Call(b, "Awake");
					if (b.enabled) Call(b, "OnEnable");
				}
			foreach (MonoBehaviour b in fresh.ToList())
				if (b && b.awoken && b.enabled && b.gameObject.activeInHierarchy)
				{
					fresh.Remove(b);
					b.started = true;
					Call(b, "Start");
				}
			fresh.RemoveAll(b => !b);
			RaycastHit hit;
			Camera eye = Camera.main;
			if (Input.GetMouseButtonDown(0) && eye)
			{
				Ray ray = eye.ScreenPointToRay(Input.mousePosition);
				if (Physics.Raycast(ray.origin, ray.direction, out hit)) hit.collider.gameObject.SendMessage("OnMouseDown");
			}
			Each("Update");
			Flush();
			Timed next;
			while ((next = invokes.Where(i => i.due <= Time.now + 1e-4).OrderBy(i => i.due).FirstOrDefault()) != null)
			{
				invokes.Remove(next);
				if (next.target) Call(next.target, next.method);
			}
			Flush();
			Physics.Step();
			Flush();
			Camera.current = Camera.main;
			GUILayout.Begin();
			if (Camera.current) Each("OnWillRenderObject");
			Each("OnGUI");
			Camera.current = null;
			Flush();
			if (pendingLevel != null) Load();
			Input.Clear();
		}

		/// <summary>Runs frames for that many seconds of real time.</summary>
		public static void Run(float seconds)
		{
			for (int i = 0; i < Math.Round(seconds * 60); i++) Frame();
		}

		static void Load()
		{
			string level = pendingLevel;
			pendingLevel = null;
			foreach (GameObject g in objects.Where(o => o.transform.parent == null && !o.kept).ToList()) Kill(g);
			Application.Loaded(level);
			if (BuildScene != null) BuildScene(level);
		}

		/// <summary>Empties the world, the prefs, the clock, the input and the services' stand-ins.</summary>
		public static void Reset()
		{
			foreach (GameObject g in objects.Where(o => o.transform.parent == null).ToList()) Kill(g);
			objects.Clear();
			fresh.Clear();
			invokes.Clear();
			destroys.Clear();
			pendingLevel = null;
			PlayerPrefs.DeleteAll();
			Time.now = Time.unscaled = 0;
			Time.timeScale = 1;
			Input.Clear();
			Input.mousePosition = Vector3.zero;
			Application.Reset();
			Screen.width = 1280;
			Screen.height = 800;
			AudioListener.pause = false;
			GoogleIAB.Reset();
			Prime31.PlayGameServices.Reset();
			OneSignal.Reset();
			Facebook.Unity.FB.Reset();
			Chartboost.interstitialsShown = 0;
			LocalNotifications.CancelAll();
		}

		static void Each(string method)
		{
			foreach (MonoBehaviour b in Live<MonoBehaviour>())
				if (b && b.started && b.enabled && b.gameObject.activeInHierarchy) Call(b, method);
		}

		internal static List<T> Live<T>()
		{
			return objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<T>()).ToList();
		}

		internal static List<T> InChildren<T>(GameObject g)
		{
			List<T> found = g.components.OfType<T>().ToList();
			foreach (Transform child in g.transform.children)
				if (child.gameObject.activeSelf) found.AddRange(InChildren<T>(child.gameObject));
			return found;
		}

		/// <summary>Calls a method by name as Unity does, logging what it throws.</summary>
		internal static void Call(Object target, string name, object arg = null)
		{
			Type type = target.GetType();
			MethodInfo m;
			if (!methods.TryGetValue((type, name), out m))
				methods[(type, name)] = m = type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
					.FirstOrDefault(x => x.Name == name && x.GetParameters().Length <= 1);
			if (m == null) return;
			ParameterInfo[] ps = m.GetParameters();
			try
			{
				m.Invoke(target, ps.Length == 0 ? null : new[] { arg ?? (ps[0].HasDefaultValue ? ps[0].DefaultValue : null) });
			}
			catch (TargetInvocationException e)
			{
				Debug.Log(e.InnerException.GetType().Name + ": " + e.InnerException.Message + " (" + type.Name + "." + name + ")");
			}
		}

		static void Flush()
		{
			foreach (Timed d in destroys.Where(d => d.due <= Time.now + 1e-4).ToList())
			{
				destroys.Remove(d);
				Kill(d.target);
			}
		}

		static void Kill(Object o)
		{
			if (!o) return;
			GameObject g = o as GameObject;
			if (g != null)
			{
				foreach (Transform child in g.transform.children.ToList()) Kill(child.gameObject);
				foreach (Component c in g.components.ToList()) Kill(c);
				g.transform.parent = null;
				objects.Remove(g);
			}
			else
			{
				MonoBehaviour b = o as MonoBehaviour;
				if (b != null && b.awoken)
				{
					if (b.enabled && b.gameObject.activeInHierarchy) Call(b, "OnDisable");
					Call(b, "OnDestroy");
				}
				((Component)o).gameObject.components.Remove((Component)o);
			}
			o.destroyed = true;
		}

		internal static GameObject Copy(GameObject source, Dictionary<object, object> map)
		{
			GameObject copy = new GameObject(source.name);
			copy.tag = source.tag;
			copy.activeSelf = source.activeSelf;
			map[source] = copy;
			copy.transform.localPosition = source.transform.localPosition;
			copy.transform.localRotation = source.transform.localRotation;
			copy.transform.localScale = source.transform.localScale;
			map[source.transform] = copy.transform;
			foreach (Component c in source.components)
				if (!(c is Transform)) map[c] = copy.AddComponent(c.GetType());
			foreach (Transform child in source.transform.children)
				Copy(child.gameObject, map).transform.parent = copy.transform;
			return copy;
		}

		internal static void CopyFields(Component from, Component to, Dictionary<object, object> map)
		{
			// Private fields are copied too, unlike Unity, which copies only serialized fields.
			for (Type type = from.GetType(); type != typeof(MonoBehaviour) && type != typeof(Behaviour) && type != typeof(Component); type = type.BaseType)
				foreach (FieldInfo f in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					object value = f.GetValue(from), mapped;
					f.SetValue(to, value != null && map.TryGetValue(value, out mapped) ? mapped : value);
				}
			if (from is Behaviour) ((Behaviour)to).enabled = ((Behaviour)from).enabled;
		}
	}
}
