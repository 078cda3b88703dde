// Stand-in for the Unity engine's built-in components and services: renderer, camera, particles,
// animation, audio, physics (flat ground), input, time, player prefs, application, resources and
// logging. No picture or sound is made; what the game can observe is kept.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public class Material
	{
		internal Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();
		public void SetTextureOffset(string propertyName, Vector2 offset) { offsets[propertyName] = offset; }
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material = new Material();
	}

	public class Camera : Component
	{
		public bool enabled = true;
	}

	public class ParticleEmitter : Component
	{
		public bool emit = true;
	}

	public static class Gizmos
	{
		/// <summary>
		/// Empty here; Unity draws the named icon in the Scene view.
		/// </summary>
		public static void DrawIcon(Vector3 center, string name) { }
	}

	public enum WrapMode { Default, Once, Loop }

	public class AnimationState
	{
		public WrapMode wrapMode;
		public float length = 1;
	}

	/// <summary>One clip plays at a time, for its length, or forever when it loops.</summary>
	public class Animation : Component
	{
		Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		string playing;
		float playStart;

		public AnimationState this[string name]
		{
			get
			{
				AnimationState s;
				if (!states.TryGetValue(name, out s))
					states[name] = s = new AnimationState();
				return s;
			}
		}

		public void Play(string name)
		{
			playing = name;
			playStart = Time.time;
		}

		public void CrossFade(string name)
		{
			if (!IsPlaying(name))
				Play(name);
		}

		public bool IsPlaying(string name)
		{
			return playing == name && (this[name].wrapMode == WrapMode.Loop || Time.time - playStart < this[name].length);
		}

		public void Stop() { playing = null; }
		public void Rewind() { playStart = Time.time; }
	}

	/// <summary>Art is missing: a clip is a blank placeholder with a name and a length.</summary>
	public class AudioClip : Object
	{
		public float length = 1;
		public AudioClip(string name, float length) { this.name = name; this.length = length; }
	}

	public class AudioSource : Component
	{
		public AudioClip clip;
		/// <summary>
		/// Pitch is ignored when isPlaying is worked out, while in Unity a higher pitch plays the
		/// clip faster.
		/// </summary>
		public float pitch = 1;
		float playStart = float.NegativeInfinity;
		public void Play() { playStart = Time.time; }
		public bool isPlaying { get { return clip != null && Time.time - playStart < clip.length; } }
	}

	public class Collider : Component
	{
		public float radius = 0.5f;
		public bool isTrigger;
	}

	public class CharacterController : Collider
	{
		public Vector3 velocity;

		public void Move(Vector3 motion)
		{
			// Only the ground at y 0 stops the motion here, while Unity's CharacterController is
			// also blocked by other colliders.
			Vector3 p = transform.position + motion;
			if (p.y < 0)
				p.y = 0;
			velocity = Time.deltaTime > 0 ? (p - transform.position) / Time.deltaTime : Vector3.zero;
			transform.position = p;
		}
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public bool useGravity = true;
		public void Sleep() { velocity = Vector3.zero; }
	}

	public class Collision
	{
		public Collider collider;
	}

	public struct Ray
	{
		public Vector3 origin, direction;
		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
	}

	public struct RaycastHit
	{
		public Collider collider;
		public float distance;
	}

	/// <summary>
	/// Flat ground at y 0: colliders are circles on the x-z plane. A pair is checked where one side
	/// has a Rigidbody or a CharacterController; a touch sends OnTriggerEnter (either is a trigger)
	/// or OnCollisionEnter to both, once per touch.
	/// </summary>
	public static class Physics
	{
		public static Vector3 gravity = new Vector3(0, -9.81f, 0);
		internal static HashSet<Tuple<Collider, Collider>> touching = new HashSet<Tuple<Collider, Collider>>();

		static List<Collider> Colliders()
		{
			List<Collider> all = new List<Collider>();
			foreach (GameObject go in Host.objects)
				if (go.activeSelf)
					foreach (Component c in go.components)
						if (c is Collider)
							all.Add((Collider)c);
			return all;
		}

		static float FlatDistance(Vector3 a, Vector3 b) { return Vector2.Distance(new Vector2(a.x, a.z), new Vector2(b.x, b.z)); }

		/// <summary>The nearest collider the ray enters within the distance; colliders holding the origin are skipped.</summary>
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance)
		{
			hitInfo = new RaycastHit();
			float dx = ray.direction.x, dz = ray.direction.z, a = dx * dx + dz * dz;
			if (a < 1e-8f)
				return false;
			foreach (Collider c in Colliders())
			{
				Vector3 p = c.transform.position;
				float ox = ray.origin.x - p.x, oz = ray.origin.z - p.z;
				float cc = ox * ox + oz * oz - c.radius * c.radius;
				if (cc <= 0)
					continue;
				float b = 2 * (ox * dx + oz * dz), disc = b * b - 4 * a * cc;
				if (disc < 0)
					continue;
				float t = (float)((-b - Math.Sqrt(disc)) / (2 * a));
				if (t >= 0 && t <= distance && (hitInfo.collider == null || t < hitInfo.distance))
				{
					hitInfo.collider = c;
					hitInfo.distance = t;
				}
			}
			return hitInfo.collider != null;
		}

		internal static void Step(float dt)
		{
			foreach (GameObject go in Host.objects.ToArray())
			{
				Rigidbody body = go.activeSelf ? go.rigidbody : null;
				if (body == null)
					continue;
				if (body.useGravity)
					body.velocity += gravity * dt;
				Vector3 p = go.transform.position + body.velocity * dt;
				if (p.y < 0 && body.velocity.y < 0)
				{
					p.y = 0;
					body.velocity = Vector3.zero;
				}
				go.transform.position = p;
			}
			List<Collider> all = Colliders();
			for (int i = 0; i < all.Count; i++)
				for (int j = i + 1; j < all.Count; j++)
				{
					Collider a = all[i], b = all[j];
					if (a.gameObject == b.gameObject || !(Moves(a) || Moves(b)))
						continue;
					Tuple<Collider, Collider> pair = Tuple.Create(a, b);
					if (FlatDistance(a.transform.position, b.transform.position) >= a.radius + b.radius)
						touching.Remove(pair);
					else if (touching.Add(pair) && !a.destroyed && !b.destroyed)
					{
						if (a.isTrigger || b.isTrigger)
						{
							a.SendMessage("OnTriggerEnter", b);
							b.SendMessage("OnTriggerEnter", a);
						}
						else
						{
							a.SendMessage("OnCollisionEnter", new Collision { collider = b });
							b.SendMessage("OnCollisionEnter", new Collision { collider = a });
						}
					}
				}
			touching.RemoveWhere(p => p.Item1.destroyed || p.Item2.destroyed);
		}

		static bool Moves(Collider c) { return c.rigidbody != null || c.GetComponent(typeof(CharacterController)) != null; }
	}

	public enum TouchPhase { Began, Stationary }

	public struct Touch
	{
		public Vector2 position;
		public TouchPhase phase;
	}

	public enum KeyCode { Escape }

	/// <summary>Fed by the host part: screen 480 x 320, origin bottom-left.</summary>
	public static class Input
	{
		internal static List<Touch> touches = new List<Touch>();
		internal static HashSet<KeyCode> keys = new HashSet<KeyCode>();
		public static int touchCount { get { return touches.Count; } }
		public static Touch GetTouch(int index) { return touches[index]; }
		public static bool GetKey(KeyCode key) { return keys.Contains(key); }
	}

	public static class Time
	{
		public static float time, deltaTime, timeScale = 1;
	}

	public static class iPhoneKeyboard
	{
		public static bool autorotateToLandscapeLeft = true, autorotateToLandscapeRight = true,
			autorotateToPortrait = true, autorotateToPortraitUpsideDown = true;
	}

	/// <summary>Kept in PlayerPrefs.txt beside the running program, so they last between runs.</summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, object> values;
		static string FilePath { get { return Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt"); } }

		static Dictionary<string, object> Values
		{
			get
			{
				if (values == null)
				{
					values = new Dictionary<string, object>();
					if (File.Exists(FilePath))
						foreach (string line in File.ReadAllLines(FilePath))
						{
							string[] part = line.Split('\t');
							if (part.Length == 3)
								values[part[0]] = part[1] == "int" ? (object)int.Parse(part[2]) : part[2];
						}
				}
				return values;
			}
		}

		static void Set(string key, object value)
		{
			Values[key] = value;
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, object> kv in values)
				lines.Add(kv.Key + "\t" + (kv.Value is int ? "int" : "string") + "\t" + kv.Value);
			File.WriteAllLines(FilePath, lines);
		}

		public static int GetInt(string key) { object v; return Values.TryGetValue(key, out v) && v is int ? (int)v : 0; }
		public static string GetString(string key) { object v; return Values.TryGetValue(key, out v) && v is string ? (string)v : ""; }
		public static void SetInt(string key, int value) { Set(key, value); }
		public static void SetString(string key, string value) { Set(key, value); }

		public static void DeleteAll()
		{
			values = new Dictionary<string, object>();
			File.Delete(FilePath);
		}
	}

	public static class Application
	{
		/// <summary>
		/// Always false here; Unity gives true when running in the editor.
		/// </summary>
		public static bool isEditor { get { return false; } }
		/// <summary>Loads at the end of the frame.</summary>
		public static void LoadLevel(string name) { Host.nextLevel = name; }
		/// <summary>
		/// Prints the address instead of opening it, as Unity would.
		/// </summary>
		public static void OpenURL(string url) { Console.WriteLine("url " + url); }
		public static void Quit() { Host.quit = true; }
	}

	public static class Resources
	{
		internal static Dictionary<string, Object> assets = new Dictionary<string, Object>();
		public static Object Load(string path) { Object o; return assets.TryGetValue(path, out o) ? o : null; }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogError(object message) { Console.WriteLine("error: " + message); }
	}
}
