// Stand-in for the Unity engine's built-in components: audio, renderers and materials, particles, lights,
// cameras, the Animator (state only; animation events are the host's part), colliders with plain box
// physics (trigger overlaps and raycasts), and the immediate-mode GUI. Nothing is drawn or heard.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1;
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
		/// <summary>
		/// Plays nothing and leaves isPlaying unchanged in this stub, unlike Unity, which plays the
		/// clip once.
		/// </summary>
		public void PlayOneShot(AudioClip one) { }
	}

	public class Material : Object
	{
		public Texture mainTexture;
		public Color color = Color.white;
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		Material mat;
		public Material material { get { return mat ?? (mat = new Material()); } set { mat = value; } }
	}
	public class MeshRenderer : Renderer { }

	public class ParticleSystem : Component
	{
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
		public void Stop(bool withChildren)
		{
			Stop();
			if (withChildren)
				foreach (Transform child in transform)
				{
					ParticleSystem p = child.GetComponent<ParticleSystem>();
					if (p != null) p.Stop(true);
				}
		}
	}

	public class Light : Behaviour
	{
		public float intensity = 1;
	}

	public class Camera : Behaviour
	{
		public static Camera main
		{
			get
			{
				foreach (GameObject go in Engine.Objects)
					if (go.tag == "MainCamera" && go.activeInHierarchy && go.GetComponent<Camera>() != null) return go.GetComponent<Camera>();
				return null;
			}
		}
		/// <summary>A plain projection: one world unit a hundred pixels, looking along the camera's forward.</summary>
		public Ray ScreenPointToRay(Vector3 p)
		{
			Transform t = transform;
			// Every ray here is parallel to the camera's forward and offset by pixels; a
			// perspective Unity camera casts rays that spread from its position through the field
			// of view.
			Vector3 o = t.position + t.right * ((p.x - Screen.width / 2f) / 100f) + t.up * ((p.y - Screen.height / 2f) / 100f);
			return new Ray(o, t.forward);
		}
	}

	public struct AnimatorStateInfo
	{
		internal string state;
		public bool IsName(string name) { return state == name; }
	}

	public class Animator : Behaviour
	{
		public float speed = 1;
		public RuntimeAnimatorController runtimeAnimatorController;
		public string state = "";
		public readonly List<string> triggers = new List<string>();
		public int plays { get; private set; }
		/// <summary>
		/// The state changes at once and plays counts calls for SceneKit.PlayClips; no clip runs,
		/// and SetTrigger only records names, unlike Unity, where triggers drive transitions.
		/// </summary>
		public void Play(string stateName) { state = stateName; plays++; }
		public void Play(string stateName, int layer) { Play(stateName); }
		public void SetTrigger(string name) { triggers.Add(name); }
		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layer) { return new AnimatorStateInfo { state = state }; }
	}

	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
	}

	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;
		/// <summary>
		/// The box ignores rotation and stays axis-aligned in world space, unlike Unity's
		/// BoxCollider, which turns with its transform.
		/// </summary>
		internal Vector3 Min { get { return transform.TransformPoint(center) - Half; } }
		internal Vector3 Max { get { return transform.TransformPoint(center) + Half; } }
		Vector3 Half { get { Vector3 s = Vector3.Scale(size, transform.lossyScale); return new Vector3(Math.Abs(s.x), Math.Abs(s.y), Math.Abs(s.z)) / 2; } }
	}

	public class BoxCollider2D : Behaviour
	{
		public Vector2 offset;
		public Vector2 size = new Vector2(1, 1);
		public bool isTrigger;
	}

	public struct RaycastHit
	{
		public Vector3 point;
		public float distance;
		public Collider collider;
		public Transform transform { get { return collider != null ? collider.transform : null; } }
	}

	public struct RaycastHit2D
	{
		public Vector2 point;
		public BoxCollider2D collider;
		public Transform transform { get { return collider != null ? collider.transform : null; } }
		public static implicit operator bool(RaycastHit2D hit) { return hit.collider != null; }
	}

	public static class Physics
	{
		static readonly HashSet<Tuple<BoxCollider, BoxCollider>> touching = new HashSet<Tuple<BoxCollider, BoxCollider>>();

		static List<BoxCollider> Boxes()
		{
			List<BoxCollider> list = new List<BoxCollider>();
			foreach (GameObject go in Engine.Objects)
				if (go.activeInHierarchy)
					foreach (BoxCollider b in go.GetComponents<BoxCollider>()) if (b.enabled) list.Add(b);
			return list;
		}

		static bool Overlap(BoxCollider a, BoxCollider b)
		{
			Vector3 amin = a.Min, amax = a.Max, bmin = b.Min, bmax = b.Max;
			return amin.x <= bmax.x && amax.x >= bmin.x && amin.y <= bmax.y && amax.y >= bmin.y && amin.z <= bmax.z && amax.z >= bmin.z;
		}

		static bool Listens(BoxCollider b)
		{
			return b.gameObject.GetComponents<MonoBehaviour>().Any(m => Engine.HasMethod(m, "OnTriggerEnter"));
		}

		/// <summary>Calls OnTriggerEnter on both sides of each trigger overlap that begins this frame.</summary>
		internal static void Step()
		{
			List<BoxCollider> boxes = Boxes();
			HashSet<Tuple<BoxCollider, BoxCollider>> now = new HashSet<Tuple<BoxCollider, BoxCollider>>();
			foreach (BoxCollider a in boxes.Where(Listens).ToList())
				foreach (BoxCollider b in boxes)
				{
					// Here no Rigidbody is needed and only OnTriggerEnter is sent. Unity sends
					// trigger messages only when one side has a Rigidbody and also sends
					// OnTriggerStay and OnTriggerExit.
					if (a == b || a.gameObject == b.gameObject || !(a.isTrigger || b.isTrigger) || !Overlap(a, b)) continue;
					var key = a.GetHashCode() < b.GetHashCode() ? Tuple.Create(a, b) : Tuple.Create(b, a);
					if (!now.Add(key) || touching.Contains(key)) continue;
					Engine.Notify(a.gameObject, "OnTriggerEnter", b);
					Engine.Notify(b.gameObject, "OnTriggerEnter", a);
				}
			touching.Clear();
			touching.UnionWith(now);
		}

		public static bool Raycast(Vector3 origin, Vector3 direction, float maxDistance)
		{
			RaycastHit hit;
			return Raycast(origin, direction, out hit, maxDistance);
		}
		public static bool Raycast(Ray ray, out RaycastHit hit) { return Raycast(ray.origin, ray.direction, out hit, float.PositiveInfinity); }
		public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance) { return Raycast(ray.origin, ray.direction, out hit, maxDistance); }
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float maxDistance)
		{
			hit = new RaycastHit();
			Vector3 d = direction.normalized;
			float best = maxDistance;
			bool any = false;
			foreach (BoxCollider b in Boxes())
			{
				float t;
				if (Slab(origin, d, b.Min, b.Max, out t) && t <= best)
				{
					best = t; any = true;
					hit = new RaycastHit { collider = b, distance = t, point = origin + d * t };
				}
			}
			return any;
		}

		static bool Slab(Vector3 o, Vector3 d, Vector3 min, Vector3 max, out float t)
		{
			// Because tmin starts at 0, a ray whose origin lies inside a box hits it at distance
			// 0, unlike Unity, where such a collider is not detected.
			float tmin = 0, tmax = float.PositiveInfinity;
			float[] os = { o.x, o.y, o.z }, ds = { d.x, d.y, d.z }, mins = { min.x, min.y, min.z }, maxs = { max.x, max.y, max.z };
			for (int i = 0; i < 3; i++)
			{
				if (Math.Abs(ds[i]) < 1e-8f)
				{
					if (os[i] < mins[i] || os[i] > maxs[i]) { t = 0; return false; }
					continue;
				}
				float t1 = (mins[i] - os[i]) / ds[i], t2 = (maxs[i] - os[i]) / ds[i];
				tmin = Math.Max(tmin, Math.Min(t1, t2));
				tmax = Math.Min(tmax, Math.Max(t1, t2));
			}
			t = tmin;
			return tmin <= tmax;
		}
	}

	public static class Physics2D
	{
		/// <summary>The first enabled 2D box hit along the ray in the x-y plane (a start inside a box counts).</summary>
		public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction)
		{
			RaycastHit2D best = new RaycastHit2D();
			float bestT = float.PositiveInfinity;
			Vector2 d = direction / Math.Max(direction.magnitude, 1e-6f);
			foreach (GameObject go in Engine.Objects)
			{
				if (!go.activeInHierarchy) continue;
				foreach (BoxCollider2D b in go.GetComponents<BoxCollider2D>())
				{
					if (!b.enabled) continue;
					Vector3 c = b.transform.TransformPoint(b.offset);
					Vector3 s = Vector3.Scale(b.size, b.transform.lossyScale);
					Vector3 min = c - new Vector3(Math.Abs(s.x), Math.Abs(s.y), 1) / 2, max = c + new Vector3(Math.Abs(s.x), Math.Abs(s.y), 1) / 2;
					float t = Enter(origin.x, d.x, min.x, max.x, origin.y, d.y, min.y, max.y);
					if (t >= 0 && t < bestT) { bestT = t; best = new RaycastHit2D { collider = b, point = origin + d * t }; }
				}
			}
			return best;
		}

		static float Enter(float ox, float dx, float minx, float maxx, float oy, float dy, float miny, float maxy)
		{
			float tmin = 0, tmax = float.PositiveInfinity;
			float[][] axes = { new[] { ox, dx, minx, maxx }, new[] { oy, dy, miny, maxy } };
			foreach (float[] a in axes)
			{
				if (Math.Abs(a[1]) < 1e-8f) { if (a[0] < a[2] || a[0] > a[3]) return -1; continue; }
				float t1 = (a[2] - a[0]) / a[1], t2 = (a[3] - a[0]) / a[1];
				tmin = Math.Max(tmin, Math.Min(t1, t2));
				tmax = Math.Min(tmax, Math.Max(t1, t2));
			}
			return tmin <= tmax ? tmin : -1;
		}
	}

	public class GUIStyle { public int fontSize; }

	public class GUIText : Behaviour { public string text; }

	public static class GUI
	{
		/// <summary>The labels drawn in the last frame's OnGUI.</summary>
		public static readonly List<string> labels = new List<string>();
		public static void Label(Rect position, string text, GUIStyle style) { labels.Add(text); }
	}

	public class Canvas : Behaviour { }
}
