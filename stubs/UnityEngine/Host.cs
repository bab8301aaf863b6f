// Stand-in for Unity's camera, input and physics, and the host side of the engine stand-in (Host, not Unity's API): runs frames and delivers taps.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	// An orthographic camera looking along +z.
	public class Camera : Behaviour {
		public float orthographicSize = 1.28f;
		public int pixelWidth = 480, pixelHeight = 800;

		public static Camera main { get { return Host.f_Live().Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null); } }

		float f_HalfWidth { get { return orthographicSize * pixelWidth / pixelHeight; } }

		public Vector3 ScreenToWorldPoint(Vector3 p) {
			Vector3 c = transform.position;
			return new Vector3(c.x + (2 * p.x / pixelWidth - 1) * f_HalfWidth, c.y + (2 * p.y / pixelHeight - 1) * orthographicSize, c.z + p.z);
		}

		public Ray ScreenPointToRay(Vector3 p) { return new Ray(ScreenToWorldPoint(new Vector3(p.x, p.y, 0)), Vector3.forward); }

		internal Vector3 f_WorldToScreen(Vector3 w) {
			Vector3 c = transform.position;
			return new Vector3(((w.x - c.x) / f_HalfWidth + 1) * pixelWidth / 2, ((w.y - c.y) / orthographicSize + 1) * pixelHeight / 2, 0);
		}
	}

	public struct Ray {
		public Vector3 origin, direction;
		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }
	}

	public struct RaycastHit {
		public BoxCollider collider;
	}

	public static class Physics {
		// The nearest enabled box of an active object under the ray; boxes are taken flat, size x by y.
		public static bool Raycast(Ray ray, out RaycastHit hit) {
			hit = new RaycastHit {
				collider = Host.f_Live().Select(o => o.GetComponent<BoxCollider>())
					.Where(b => b != null && b.enabled
						&& Mathf.Abs(b.transform.position.x - ray.origin.x) <= b.size.x / 2
						&& Mathf.Abs(b.transform.position.y - ray.origin.y) <= b.size.y / 2)
					.OrderBy(b => b.transform.position.z).FirstOrDefault()
			};
			return hit.collider != null;
		}
	}

	public static class Input {
		public static Vector3 mousePosition;
		internal static bool s_down;
		public static bool GetMouseButtonDown(int button) { return s_down && button == 0; }
	}

	public static class Host {
		public const float M_STEP = 0.02f;
		public static string s_prefsPath = "playerprefs.txt";
		internal static List<GameObject> s_all = new List<GameObject>();
		internal static List<(GameObject, double)> s_destroys = new List<(GameObject, double)>();
		internal static double s_time, s_fixed;
		internal static int s_frame;

		// Empties the scene and sets the clock back to 0.
		public static void f_Reset() {
			s_all.Clear();
			s_destroys.Clear();
			s_time = s_fixed = 0;
		}

		// Keeps the object out of the scene: no messages, not found by tag.
		public static void f_Prefab(GameObject obj) { obj.m_prefab = true; }

		public static GameObject[] f_Live() { return s_all.Where(o => o.f_IsLive()).ToArray(); }

		static MonoBehaviour[] f_Behaviours() { return f_Live().SelectMany(o => o.m_comps.OfType<MonoBehaviour>()).ToArray(); }

		static void f_Send(string method) {
			foreach (MonoBehaviour b in f_Behaviours())
				if (b.enabled && b.gameObject.f_IsLive()) b.f_Call(method);
		}

		public static void f_Frame(float deltaTime) {
			s_frame++;
			foreach (MonoBehaviour b in f_Behaviours().Where(b => !b.m_awoken)) b.f_Awake();
			foreach (MonoBehaviour b in f_Behaviours().Where(b => b.enabled && !b.m_started)) {
				b.m_started = true;
				b.f_Call("Start");
			}
			Time.deltaTime = M_STEP;
			for (s_fixed += deltaTime; s_fixed > M_STEP / 2; s_fixed -= M_STEP) f_Send("FixedUpdate");
			Time.deltaTime = deltaTime;
			f_Send("Update");
			foreach (MonoBehaviour b in f_Behaviours())
				foreach (Co c in b.m_cos.ToArray())
					if (b.m_cos.Contains(c) && b.gameObject.f_IsLive() && c.m_frame != s_frame && s_time >= c.m_at && !c.f_Step()) b.m_cos.Remove(c);
			foreach (var d in s_destroys.Where(d => d.Item2 <= s_time).ToArray()) {
				s_destroys.Remove(d);
				d.Item1.transform.parent = null;
				f_Kill(d.Item1);
			}
			Input.s_down = false;
			s_time += deltaTime;
		}

		static void f_Kill(GameObject obj) {
			obj.m_destroyed = true;
			s_all.Remove(obj);
			foreach (Transform t in obj.transform.m_children) f_Kill(t.gameObject);
		}

		public static void f_Run(float seconds) {
			for (double end = s_time + seconds - M_STEP / 2; s_time < end;) f_Frame(M_STEP);
		}

		// Taps the screen at the point over a world position; Input sees it for one frame.
		public static void f_Tap(Vector3 world) {
			Input.mousePosition = Camera.main.f_WorldToScreen(world);
			Input.s_down = true;
			f_Frame(M_STEP);
		}
	}
}
