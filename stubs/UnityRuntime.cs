// Stand-in for the Unity engine's services to scripts: Time, Input, Screen, PlayerPrefs, Application, Debug, GUI, audio, animation, plain physics and the camera.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	/// <summary>Frames of 1/60 s; game time stops at timeScale 0.</summary>
	public static class Time
	{
		internal static double now, unscaled;
		public static float timeScale = 1;
		/// <summary>
		/// Each frame lasts exactly timeScale/60 s here, for example 0.5/60 at half speed. Unity
		/// measures deltaTime from the real time each frame took.
		/// </summary>
		public static float deltaTime { get { return timeScale / 60f; } }
		/// <summary>
		/// Unity smooths deltaTime over recent frames. This stub returns the same fixed value.
		/// </summary>
		public static float smoothDeltaTime { get { return deltaTime; } }

		internal static void Advance()
		{
			now += deltaTime;
			unscaled += 1 / 60.0;
		}
	}

	public enum KeyCode { None, Escape, Space, Return, LeftArrow, RightArrow, UpArrow, DownArrow }
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public Vector2 position, deltaPosition;
		public TouchPhase phase;
	}

	/// <summary>What the host queues lasts for the next frame.</summary>
	public static class Input
	{
		static bool down;
		static List<Touch> queued = new List<Touch>();
		static HashSet<KeyCode> keys = new HashSet<KeyCode>();
		static Dictionary<string, float> axes = new Dictionary<string, float>();
		public static Vector3 mousePosition;

		public static bool GetMouseButtonDown(int button) { return button == 0 && down; }
		/// <summary>
		/// Only Fire1 is known here, and it follows the tap. Unity takes button names from its
		/// Input Manager settings.
		/// </summary>
		public static bool GetButtonDown(string buttonName) { return buttonName == "Fire1" && down; }
		public static bool GetKeyDown(KeyCode key) { return keys.Contains(key); }
		/// <summary>
		/// A key pressed for this frame reads as both down and up here. Unity reports GetKeyUp only
		/// on the frame the key is released.
		/// </summary>
		public static bool GetKeyUp(KeyCode key) { return keys.Contains(key); }
		public static float GetAxis(string axisName) { float v; return axes.TryGetValue(axisName, out v) ? v : 0; }
		/// <summary>
		/// Unity's GetAxis smooths keyboard axes and GetAxisRaw does not. Here both give the value
		/// the host set, or 0 for an axis not set this frame.
		/// </summary>
		public static float GetAxisRaw(string axisName) { return GetAxis(axisName); }
		public static int touchCount { get { return queued.Count; } }
		public static Touch GetTouch(int index) { return queued[index]; }
		public static Touch[] touches { get { return queued.ToArray(); } }

		/// <summary>Mouse button 0 goes down and a touch begins at one point.</summary>
		public static void Tap(float x, float y)
		{
			mousePosition = new Vector3(x, y, 0);
			down = true;
			AddTouch(TouchPhase.Began, new Vector2(x, y), new Vector2(0, 0));
		}

		public static void AddTouch(TouchPhase phase, Vector2 position, Vector2 delta)
		{
			queued.Add(new Touch { phase = phase, position = position, deltaPosition = delta });
		}

		/// <summary>The key goes down and up in the same frame.</summary>
		public static void PressKey(KeyCode key) { keys.Add(key); }
		public static void SetAxis(string axisName, float value) { axes[axisName] = value; }

		internal static void Clear()
		{
			down = false;
			queued.Clear();
			keys.Clear();
			axes.Clear();
		}
	}

	public static class Screen
	{
		public static int width = 1280, height = 800;
		public static int sleepTimeout;
	}

	public static class SleepTimeout { public const int NeverSleep = -1; }

	/// <summary>Kept in memory for the process.</summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, object> values = new Dictionary<string, object>();
		public static int GetInt(string key, int defaultValue = 0) { object v; return values.TryGetValue(key, out v) && v is int ? (int)v : defaultValue; }
		public static void SetInt(string key, int value) { values[key] = value; }
		public static string GetString(string key, string defaultValue = "") { object v; return values.TryGetValue(key, out v) && v is string ? (string)v : defaultValue; }
		public static void SetString(string key, string value) { values[key] = value; }
		public static bool HasKey(string key) { return values.ContainsKey(key); }
		public static void DeleteAll() { values.Clear(); }
	}

	public static class Application
	{
		static List<string> levels = new List<string>();
		public static string loadedLevelName { get; private set; }
		/// <summary>
		/// The index here is the position in the order levels were first loaded, not the build
		/// index Unity gives. It is -1 before any level has loaded.
		/// </summary>
		public static int loadedLevel { get { return levels.IndexOf(loadedLevelName); } }

		/// <summary>Takes effect at the end of the frame.</summary>
		public static void LoadLevel(string name) { Engine.pendingLevel = name; }
		public static void LoadLevel(int index) { LoadLevel(levels[index]); }
		/// <summary>
		/// Unity opens the address in the system's browser. This stub only logs it.
		/// </summary>
		public static void OpenURL(string url) { Debug.Log("Opening " + url); }

		internal static void Loaded(string name)
		{
			if (!levels.Contains(name)) levels.Add(name);
			loadedLevelName = name;
		}

		internal static void Reset()
		{
			levels.Clear();
			loadedLevelName = null;
		}
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		/// <summary>
		/// This stub draws nothing, while Unity draws the line in the Scene view.
		/// </summary>
		public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
	}

	public class Texture : Object { }

	public class Material : Object
	{
		Dictionary<string, Vector3> vectors = new Dictionary<string, Vector3>();
		public void SetVector(string name, Vector3 value) { vectors[name] = value; }
		public Vector3 GetVector(string name) { Vector3 v; vectors.TryGetValue(name, out v); return v; }
	}

	public class GUITexture : Behaviour
	{
		public Rect pixelInset;
		public Texture texture;
		public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);

		/// <summary>The position as a fraction of the screen, plus the inset in pixels.</summary>
		public Rect GetScreenRect()
		{
			Vector3 p = transform.position;
			return new Rect(p.x * Screen.width + pixelInset.x, p.y * Screen.height + pixelInset.y, pixelInset.width, pixelInset.height);
		}
	}

	public class GUIText : Behaviour
	{
		public string text = "";
		public int fontSize;
	}

	/// <summary>A plain flow from the top left; what the last pass drew is kept in drawn.</summary>
	public static class GUILayout
	{
		public static List<string> drawn = new List<string>();
		const float lineHeight = 20;
		static float x, y, rowHeight;
		static bool horizontal;

		internal static void Begin()
		{
			drawn.Clear();
			x = y = rowHeight = 0;
			horizontal = false;
		}

		public static void Label(string text) { Place(text); }

		/// <summary>True on the frame a tap lands on it.</summary>
		public static bool Button(string text)
		{
			Rect r = Place("[" + text + "]");
			return Input.GetMouseButtonDown(0) && r.Contains(new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y));
		}

		public static void BeginHorizontal() { horizontal = true; }

		public static void EndHorizontal()
		{
			horizontal = false;
			x = 0;
			y += rowHeight;
			rowHeight = 0;
		}

		static Rect Place(string text)
		{
			drawn.Add(text);
			string[] lines = text.Split('\n');
			Rect r = new Rect(x, y, lines.Max(l => l.Length) * 8, lines.Length * lineHeight);
			if (horizontal)
			{
				x += r.width;
				rowHeight = Math.Max(rowHeight, r.height);
			}
			else y += r.height;
			return r;
		}
	}

	public class AudioClip : Object { public float length = 1; }

	public class AudioSource : Behaviour
	{
		double endsAt;
		public AudioClip lastPlayed;
		public bool isPlaying { get { return Time.unscaled < endsAt; } }

		public void PlayOneShot(AudioClip clip)
		{
			lastPlayed = clip;
			endsAt = Math.Max(endsAt, Time.unscaled + clip.length);
		}
	}

	public static class AudioListener { public static bool pause; }

	public class Animation : Behaviour
	{
		string playing;
		public bool Play(string animation) { playing = animation; return true; }
		public bool IsPlaying(string animation) { return playing == animation; }
	}

	public class Collision
	{
		public GameObject gameObject;
	}

	public struct RaycastHit
	{
		public Vector3 point;
		public Collider collider;
	}

	/// <summary>Mass 1, no gravity.</summary>
	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public float mass = 1;
		public bool freezeRotation;
		public void AddForce(Vector3 force) { velocity += force / mass * Time.deltaTime; }
		public void AddForce(float x, float y, float z) { AddForce(new Vector3(x, y, z)); }
		public void AddRelativeForce(Vector3 force) { AddForce(transform.rotation * force); }
	}

	/// <summary>A sphere around the object's position.</summary>
	public class Collider : Component
	{
		public bool enabled = true;
		public float radius = 0.5f;
	}

	public static class Physics
	{
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo)
		{
			hitInfo = new RaycastHit();
			float best = float.MaxValue;
			Vector3 d = direction.normalized;
			foreach (Collider c in Engine.Live<Collider>())
			{
				float t = Enter(origin, d, c.transform.position, c.radius);
				if (c.enabled && t >= 0 && t < best)
				{
					best = t;
					hitInfo.collider = c;
					hitInfo.point = origin + d * t;
				}
			}
			return hitInfo.collider != null;
		}

		/// <summary>Moves each rigidbody along its path; the first collider it passes within both radii of stops it, and both get OnCollisionEnter.</summary>
		internal static void Step()
		{
			List<Collider> colliders = Engine.Live<Collider>();
			foreach (Rigidbody body in Engine.Live<Rigidbody>())
			{
				if (!body) continue;
				Vector3 from = body.transform.position, move = body.velocity * Time.deltaTime;
				Collider own = body.GetComponent<Collider>();
				if (move.magnitude == 0) continue;
				Collider hit = null;
				float best = 2;
				if (own != null && own.enabled)
					foreach (Collider c in colliders)
					{
						float t = Enter(from, move, c.transform.position, c.radius + own.radius);
						if (c.enabled && c.gameObject.activeInHierarchy && c.gameObject != body.gameObject && t >= 0 && t <= 1 && t < best)
						{
							best = t;
							hit = c;
						}
					}
				if (hit == null)
				{
					body.transform.position = from + move;
					continue;
				}
				body.transform.position = from + move * best;
				body.velocity = Vector3.zero;
				body.gameObject.SendMessage("OnCollisionEnter", new Collision { gameObject = hit.gameObject });
				hit.gameObject.SendMessage("OnCollisionEnter", new Collision { gameObject = body.gameObject });
			}
		}

		/// <summary>The least t at which from + move * t is within radius of centre, or -1.</summary>
		static float Enter(Vector3 from, Vector3 move, Vector3 centre, float radius)
		{
			Vector3 f = from - centre;
			float a = Vector3.Dot(move, move), b = 2 * Vector3.Dot(move, f), c = Vector3.Dot(f, f) - radius * radius;
			if (c <= 0) return 0;
			float disc = b * b - 4 * a * c;
			if (disc < 0 || a == 0) return -1;
			float t = (-b - (float)Math.Sqrt(disc)) / (2 * a);
			return t >= 0 ? t : -1;
		}
	}

	public class Camera : Behaviour
	{
		public float fieldOfView = 60;
		public static Camera current;

		/// <summary>The camera of the object tagged MainCamera.</summary>
		public static Camera main
		{
			get { return Engine.Live<Camera>().FirstOrDefault(c => c.gameObject.CompareTag("MainCamera")); }
		}

		public Ray ScreenPointToRay(Vector3 position)
		{
			float h = (float)Math.Tan(fieldOfView * Math.PI / 360);
			Vector3 local = new Vector3((position.x / Screen.width * 2 - 1) * h * Screen.width / Screen.height, (position.y / Screen.height * 2 - 1) * h, 1);
			return new Ray(transform.position, transform.rotation * local);
		}
	}

	public class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) { } }
	public class RequireComponent : Attribute { public RequireComponent(Type requiredComponent) { } }
	public class ExecuteInEditMode : Attribute { }
	public class HideInInspector : Attribute { }
}

namespace UnityEngine.UI
{
	public class Text : Behaviour { public string text = ""; }
}
