// Stand-in for the Unity 3 engine's object model: Object, GameObject, Component, Transform,
// Behaviour and MonoBehaviour, with Unity 3's rules (per-object `active`, destroyed objects equal
// null, Destroy at the frame's end, Instantiate cloning a hierarchy with its references remapped,
// SendMessage, coroutines and InvokeRepeating). Host.cs runs the frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		string objectName;
		internal bool destroyed;
		internal float destroyAt = float.MaxValue;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		public static bool operator ==(Object a, Object b)
		{
			bool aNull = (object)a == null || a.destroyed, bNull = (object)b == null || b.destroyed;
			return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return o != null; }
		public override bool Equals(object o) { return ReferenceEquals(this, o); }
		public override int GetHashCode() { return base.GetHashCode(); }

		internal Object CloneRaw() { return (Object)MemberwiseClone(); }

		public static void Destroy(Object obj) { Destroy(obj, 0); }

		/// <summary>Takes effect at the end of the frame in which `t` seconds have passed; the earliest call wins.</summary>
		public static void Destroy(Object obj, float t)
		{
			if ((object)obj == null || obj.destroyed)
				return;
			if (obj.destroyAt == float.MaxValue)
				Host.doomed.Add(obj);
			obj.destroyAt = Math.Min(obj.destroyAt, Time.time + t);
		}

		public static void DontDestroyOnLoad(Object obj)
		{
			GameObject go = obj as GameObject ?? ((Component)obj).gameObject;
			go.kept = true;
		}

		public static Object Instantiate(Object original)
		{
			Transform t = original is GameObject ? ((GameObject)original).transform : ((Component)original).transform;
			return Instantiate(original, t.position, t.rotation);
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			List<GameObject> made = new List<GameObject>();
			GameObject clone = CloneTree(source, map, made);
			clone.name = source.name + "(Clone)";
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			foreach (GameObject go in made)
				foreach (Component c in go.components)
					Remap(c, map);
			foreach (GameObject go in made)
				Host.Wake(go);
			return map[original];
		}

		static GameObject CloneTree(GameObject source, Dictionary<Object, Object> map, List<GameObject> made)
		{
			GameObject go = new GameObject(source.name);
			go.tag = source.tag;
			go.activeSelf = source.activeSelf;
			go.transform.localPosition = source.transform.localPosition;
			go.transform.localRotation = source.transform.localRotation;
			go.transform.localScale = source.transform.localScale;
			map[source] = go;
			map[source.transform] = go.transform;
			made.Add(go);
			foreach (Component c in source.components)
			{
				if (c is Transform)
					continue;
				Component copy = (Component)c.CloneRaw();
				copy.destroyed = false;
				copy.destroyAt = float.MaxValue;
				copy.gameObject = go;
				MonoBehaviour b = copy as MonoBehaviour;
				if (b != null)
					b.awoken = b.started = false;
				go.components.Add(copy);
				map[c] = copy;
			}
			foreach (Transform child in source.transform.children)
				CloneTree(child.gameObject, map, made).transform.SetParent(go.transform, false);
			return go;
		}

		/// <summary>References into the cloned hierarchy point at the clones; arrays are copied.</summary>
		static void Remap(Component c, Dictionary<Object, Object> map)
		{
			if (c is Transform)
				return;
			for (Type t = c.GetType(); t != typeof(Component); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					object v = f.GetValue(c);
					Array array = v as Array;
					if (array != null)
					{
						array = (Array)array.Clone();
						for (int i = 0; i < array.Length; i++)
							array.SetValue(Mapped(array.GetValue(i), map), i);
						f.SetValue(c, array);
					}
					else if (v is Object)
						f.SetValue(c, Mapped(v, map));
				}
		}

		static object Mapped(object v, Dictionary<Object, Object> map)
		{
			Object o = v as Object, m;
			return (object)o != null && map.TryGetValue(o, out m) ? m : v;
		}

		public static Object FindObjectOfType(Type type)
		{
			Object[] all = FindObjectsOfType(type);
			return all.Length > 0 ? all[0] : null;
		}

		/// <summary>Returns a real array of `type`, so `as T[]` works.</summary>
		public static Object[] FindObjectsOfType(Type type)
		{
			List<Component> found = new List<Component>();
			foreach (GameObject go in Host.objects)
				if (go.activeSelf)
					found.AddRange(go.GetComponents(type));
			Array result = Array.CreateInstance(type, found.Count);
			for (int i = 0; i < found.Count; i++)
				result.SetValue(found[i], i);
			return (Object[])result;
		}
	}

	public sealed class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		internal bool activeSelf = true, kept;
		public string tag = "Untagged";
		public Transform transform;

		public GameObject() : this("New Game Object") { }

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform();
			transform.gameObject = this;
			components.Add(transform);
			Host.objects.Add(this);
		}

		/// <summary>Unity 3: per object, not inherited by children. Activating wakes the object.</summary>
		public bool active
		{
			get { return activeSelf; }
			set
			{
				bool wake = value && !activeSelf;
				activeSelf = value;
				if (wake)
					Host.Wake(this);
			}
		}

		public GameObject gameObject { get { return this; } }

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			Host.Wake(this);
			return c;
		}

		public Component GetComponent(Type type) { return components.Find(type.IsInstanceOfType); }
		public Component GetComponent(string type) { return components.Find(c => c.GetType().Name == type); }
		public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }
		public Component[] GetComponents(Type type) { return components.FindAll(type.IsInstanceOfType).ToArray(); }

		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public ParticleEmitter particleEmitter { get { return GetComponent<ParticleEmitter>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }

		public bool CompareTag(string tag) { return this.tag == tag; }

		/// <summary>Calls the method, private too, on every behaviour of this object.</summary>
		public void SendMessage(string methodName, object value = null)
		{
			foreach (Component c in components.ToArray())
			{
				MonoBehaviour b = c as MonoBehaviour;
				if (b != null && !b.destroyed)
					Host.Call(b, methodName, value);
			}
		}

		public static GameObject FindWithTag(string tag)
		{
			GameObject[] all = FindGameObjectsWithTag(tag);
			return all.Length > 0 ? all[0] : null;
		}

		public static GameObject FindGameObjectWithTag(string tag) { return FindWithTag(tag); }

		/// <summary>
		/// A tag that is not defined gives an empty array in this stub, whereas Unity throws.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			return Host.objects.FindAll(go => go.activeSelf && go.tag == tag).ToArray();
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }

		public Renderer renderer { get { return gameObject.renderer; } }
		public Animation animation { get { return gameObject.animation; } }
		public AudioSource audio { get { return gameObject.audio; } }
		public Rigidbody rigidbody { get { return gameObject.rigidbody; } }
		public ParticleEmitter particleEmitter { get { return gameObject.particleEmitter; } }
		public Camera camera { get { return gameObject.camera; } }

		public Component GetComponent(Type type) { return gameObject.GetComponent(type); }
		public Component GetComponent(string type) { return gameObject.GetComponent(type); }
		public Component[] GetComponents(Type type) { return gameObject.GetComponents(type); }
		public bool CompareTag(string tag) { return gameObject.CompareTag(tag); }
		public void SendMessage(string methodName, object value = null) { gameObject.SendMessage(methodName, value); }
	}

	public enum Space { World, Self }

	/// <summary>Position and rotation relative to the parent; scale is stored, not applied.</summary>
	public class Transform : Component
	{
		Transform parentTransform;
		internal List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		public Vector3 position
		{
			get { return parentTransform == null ? localPosition : parentTransform.position + parentTransform.rotation * localPosition; }
			set { localPosition = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * (value - parentTransform.position); }
		}

		public Quaternion rotation
		{
			get { return parentTransform == null ? localRotation : parentTransform.rotation * localRotation; }
			set { localRotation = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value; }
		}

		/// <summary>Setting it keeps the world position and rotation.</summary>
		public Transform parent { get { return parentTransform; } set { SetParent(value, true); } }

		internal void SetParent(Transform newParent, bool keepWorld)
		{
			Vector3 p = position;
			Quaternion r = rotation;
			if (parentTransform != null)
				parentTransform.children.Remove(this);
			parentTransform = newParent;
			if (newParent != null)
				newParent.children.Add(this);
			if (keepWorld)
			{
				position = p;
				rotation = r;
			}
		}

		public Vector3 forward
		{
			get { return rotation * Vector3.forward; }
			set { if (value.magnitude > 1e-5f) rotation = Quaternion.LookRotation(value); }
		}

		public Vector3 up { get { return rotation * Vector3.up; } }

		public void Translate(Vector3 translation, Space relativeTo = Space.Self)
		{
			position += relativeTo == Space.Self ? rotation * translation : translation;
		}

		public void Rotate(float x, float y, float z) { localRotation = localRotation * Quaternion.Euler(x, y, z); }

		public void Rotate(Vector3 axis, float angle, Space relativeTo)
		{
			if (relativeTo == Space.Self)
				localRotation = localRotation * Quaternion.AngleAxis(angle, axis);
			else
				rotation = Quaternion.AngleAxis(angle, axis) * rotation;
		}

		public void RotateAroundLocal(Vector3 axis, float radians) { Rotate(axis, radians * Mathf.Rad2Deg, Space.Self); }

		public void LookAt(Vector3 worldPosition) { forward = worldPosition - position; }

		public Vector3 TransformDirection(Vector3 direction) { return rotation * direction; }

		/// <summary>
		/// Finds only direct children by exact name in this stub, whereas Unity also follows a path
		/// such as "a/b".
		/// </summary>
		public Transform FindChild(string name) { return children.Find(c => c.name == name); }
	}

	public class Behaviour : Component
	{
		/// <summary>
		/// A plain field in this stub: changing it calls no OnEnable or OnDisable, whereas Unity
		/// calls them on a MonoBehaviour.
		/// </summary>
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		/// <summary>The body runs at once up to its first yield.</summary>
		public void StartCoroutine(IEnumerator routine) { Host.Run(new Host.Routine { owner = this, body = routine }); }

		/// <summary>Starts the named coroutine method with its argument, so StopCoroutine can stop it by that name.</summary>
		public void StartCoroutine(string methodName, object value)
		{
			IEnumerator body = (IEnumerator)Host.Method(this, methodName).Invoke(this, new object[] { value });
			Host.Run(new Host.Routine { owner = this, name = methodName, body = body });
		}

		/// <summary>Stops only the coroutines started by that name.</summary>
		public void StopCoroutine(string methodName) { Host.routines.RemoveAll(r => r.owner == this && r.body != null && r.name == methodName); }

		public void StopAllCoroutines() { Host.routines.RemoveAll(r => r.owner == this && r.body != null); }

		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			Host.routines.Add(new Host.Routine { owner = this, name = methodName, resumeAt = Time.time + time, repeatRate = repeatRate });
		}

		public void CancelInvoke() { Host.routines.RemoveAll(r => r.owner == this && r.body == null); }
	}

	public sealed class ExecuteInEditMode : Attribute { }

	public class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}
}
