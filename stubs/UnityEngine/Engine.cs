// Stand-in for the Unity engine: only the members that the game's scripts call, written from those calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		public string name;

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			var map = new Dictionary<object, object>();
			GameObject c = Clone((GameObject)original, null, map);
			c.name += "(Clone)";
			c.transform.position = position;
			c.transform.localRotation = rotation;
			// Fields that point inside the original are pointed at the copy.
			foreach (Component k in map.Values.OfType<Component>())
				for (Type t = k.GetType(); t != typeof(Component); t = t.BaseType)
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if (f.GetValue(k) is object v && map.TryGetValue(v, out object n)) f.SetValue(k, n);
			foreach (MonoBehaviour b in map.Values.OfType<MonoBehaviour>().Where(b => b.gameObject.f_IsLive())) b.f_Awake();
			return c;
		}

		static GameObject Clone(GameObject o, Transform parent, Dictionary<object, object> map) {
			var c = new GameObject(o.name) { tag = o.tag, m_active = o.m_active };
			map[o] = c;
			map[o.transform] = c.transform;
			c.transform.parent = parent;
			c.transform.localPosition = o.transform.localPosition;
			c.transform.localRotation = o.transform.localRotation;
			c.transform.localScale = o.transform.localScale;
			foreach (Component k in o.m_comps.Where(k => !(k is Transform))) {
				// This is a shallow copy: lists and other reference fields that are not remapped
				// below stay shared with the original, whereas Unity's Instantiate gives the copy
				// its own serialized lists.
				var n = (Component)k.MemberwiseClone();
				n.gameObject = c;
				if (n is MonoBehaviour b) b.m_cos = new List<Co>();
				c.m_comps.Add(n);
				map[k] = n;
			}
			foreach (Transform t in o.transform.m_children) Clone(t.gameObject, c.transform, map);
			return c;
		}

		/// <summary>
		/// Takes only GameObjects; any other Object fails the cast here, while Unity's Destroy can
		/// also remove a single component.
		/// </summary>
		public static void Destroy(Object obj, float t = 0) { Host.s_destroys.Add(((GameObject)obj, Host.s_time + t)); }
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		public Transform transform;
		internal bool m_active = true, m_prefab, m_destroyed;
		internal List<Component> m_comps = new List<Component>();

		public GameObject(string name) {
			this.name = name;
			transform = AddComponent<Transform>();
			Host.s_all.Add(this);
		}

		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return m_active; } }
		public void SetActive(bool value) { m_active = value; }
		public T GetComponent<T>() { return m_comps.OfType<T>().FirstOrDefault(); }

		public T AddComponent<T>() where T : Component, new() {
			var c = new T { gameObject = this };
			m_comps.Add(c);
			return c;
		}

		/// <summary>
		/// A tag that is not defined gives an empty array here, unlike Unity, which throws.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag(string tag) { return Host.f_Live().Where(o => o.tag == tag).ToArray(); }

		internal bool f_IsLive() {
			for (Transform t = transform; t != null; t = t.parent)
				if (!t.gameObject.m_active || t.gameObject.m_prefab || t.gameObject.m_destroyed) return false;
			return true;
		}
	}

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	internal class Co {
		public string m_name;
		public IEnumerator m_it;
		public double m_at;
		public int m_frame;

		// Runs to the next yield; false once the method has ended.
		public bool f_Step() {
			m_frame = Host.s_frame;
			if (!m_it.MoveNext()) return false;
			m_at = Host.s_time + (m_it.Current is WaitForSeconds w ? w.m_seconds : 0);
			return true;
		}
	}

	public class MonoBehaviour : Behaviour {
		internal List<Co> m_cos = new List<Co>();
		internal bool m_awoken, m_started;

		internal object f_Call(string method) {
			return GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
				?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, null, null);
		}

		internal void f_Awake() { m_awoken = true; f_Call("Awake"); }

		public void StartCoroutine(string methodName) {
			var co = new Co { m_name = methodName, m_it = (IEnumerator)f_Call(methodName) };
			if (co.f_Step()) m_cos.Add(co);
		}

		public void StopCoroutine(string methodName) { m_cos.RemoveAll(c => c.m_name == methodName); }
	}

	public class Transform : Component {
		public Vector3 localPosition, localScale = Vector3.one;
		public Quaternion localRotation;
		Transform m_parent;
		internal List<Transform> m_children = new List<Transform>();

		// Parenting by translation only: the world position is the parent's plus the local one.
		public Vector3 position {
			get { return m_parent == null ? localPosition : m_parent.position + localPosition; }
			set { localPosition = m_parent == null ? value : value - m_parent.position; }
		}

		public Transform parent {
			get { return m_parent; }
			set {
				Vector3 p = position;
				m_parent?.m_children.Remove(this);
				m_parent = value;
				value?.m_children.Add(this);
				position = p;
			}
		}
	}

	public struct Vector3 {
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public static Vector3 one { get { return new Vector3(1, 1, 1); } }
		public static Vector3 forward { get { return new Vector3(0, 0, 1); } }
		public float magnitude { get { return Mathf.Sqrt(x * x + y * y + z * z); } }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public static float Distance(Vector3 a, Vector3 b) { return (a - b).magnitude; }

		public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta) {
			Vector3 v = target - current;
			float m = v.magnitude;
			return m <= maxDistanceDelta || m == 0 ? target : current + v * (maxDistanceDelta / m);
		}

		/// <summary>
		/// Prints only x and y, while Unity's Vector3.ToString shows all three components.
		/// </summary>
		public override string ToString() { return string.Format("({0:0.00}, {1:0.00})", x, y); }
	}

	// Holds only the Euler angles that the scripts set.
	public struct Quaternion {
		public Vector3 eulerAngles;
		public static Quaternion identity { get { return new Quaternion(); } }
		public static Quaternion Euler(float x, float y, float z) { return new Quaternion { eulerAngles = new Vector3(x, y, z) }; }
	}

	public struct Color {
		public float r, g, b, a;
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
	}

	public static class Mathf {
		public const float Rad2Deg = 57.29578f;
		public static float Sin(float f) { return (float)Math.Sin(f); }
		public static float Sqrt(float f) { return (float)Math.Sqrt(f); }
		public static float Abs(float f) { return Math.Abs(f); }
		public static float Atan2(float y, float x) { return (float)Math.Atan2(y, x); }
	}

	public static class Random {
		static System.Random s_random = new System.Random();
		public static void InitState(int seed) { s_random = new System.Random(seed); }
		public static int Range(int min, int max) { return max > min ? s_random.Next(min, max) : min; }
		public static float Range(float min, float max) { return min + (float)s_random.NextDouble() * (max - min); }
	}

	public static class Time {
		public static float time { get { return (float)Host.s_time; } }
		public static float deltaTime { get; internal set; } = Host.M_STEP;
	}

	// Kept in the file Host.s_prefsPath, so the values survive a restart.
	public static class PlayerPrefs {
		static Dictionary<string, int> f_Read() {
			return !File.Exists(Host.s_prefsPath) ? new Dictionary<string, int>()
				: File.ReadAllLines(Host.s_prefsPath).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]));
		}

		public static bool HasKey(string key) { return f_Read().ContainsKey(key); }
		public static int GetInt(string key) { f_Read().TryGetValue(key, out int v); return v; }

		public static void SetInt(string key, int value) {
			var d = f_Read();
			d[key] = value;
			File.WriteAllLines(Host.s_prefsPath, d.Select(p => p.Key + "=" + p.Value));
		}
	}

	public class AudioClip : Object { }
	public class Sprite : Object { }

	public class AudioSource : Behaviour {
		public AudioClip clip;
		public bool isPlaying;
		/// <summary>
		/// isPlaying stays true until Stop, with or without a clip; in Unity a non-looping clip
		/// stops at its end and isPlaying turns false.
		/// </summary>
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}

	public class SpriteRenderer : Component {
		public Sprite sprite;
		public Color color = new Color(1, 1, 1, 1);
	}

	public class TextMesh : Component {
		public string text = "";
	}

	public class BoxCollider : Component {
		public bool enabled = true;
		public Vector3 size = Vector3.one;
	}

	public struct Keyframe {
		public float time, value;
		public Keyframe(float time, float value) { this.time = time; this.value = value; }
	}

	// Linear between its keys, held flat past the ends.
	public class AnimationCurve {
		public Keyframe[] keys;
		public AnimationCurve(params Keyframe[] keys) { this.keys = keys; }

		/// <summary>
		/// Unity eases between keys using their tangents, and keys made with Keyframe(time, value)
		/// have flat tangents, so Unity's curve is not a straight line where this one is.
		/// </summary>
		public float Evaluate(float time) {
			int i = 0;
			while (i < keys.Length && keys[i].time < time) i++;
			if (i == 0 || i == keys.Length) return keys[Math.Min(i, keys.Length - 1)].value;
			Keyframe a = keys[i - 1], b = keys[i];
			return a.value + (b.value - a.value) * (time - a.time) / (b.time - a.time);
		}
	}

	public class WaitForSeconds {
		internal float m_seconds;
		public WaitForSeconds(float seconds) { m_seconds = seconds; }
	}

	public class HideInInspector : Attribute { }

	public static class Application {
		public static string s_url;
		public static bool s_isQuit;
		public static void OpenURL(string url) { s_url = url; Console.WriteLine("OpenURL " + url); }
		/// <summary>
		/// Only records and prints, and the program keeps running, while Unity's Quit ends the
		/// built player.
		/// </summary>
		public static void Quit() { s_isQuit = true; Console.WriteLine("Quit"); }
	}
}
