// Stand-in for the Unity engine's player loop: scene loading, the lifecycle calls (Awake, OnEnable, Start,
// Update, FixedUpdate, OnDisable), messages by name, coroutines, Instantiate's deep copy and Destroy.
// The host (the example or a test) registers scene builders and steps frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<Coroutine> routines = new List<Coroutine>();
		static readonly List<KeyValuePair<float, Object>> timedDestroys = new List<KeyValuePair<float, Object>>();
		static readonly List<Object> frameDestroys = new List<Object>();
		static readonly List<KeyValuePair<string, Action>> scenes = new List<KeyValuePair<string, Action>>();
		static readonly Dictionary<string, MethodInfo[]> methods = new Dictionary<string, MethodInfo[]>();
		static readonly List<Action> posted = new List<Action>();
		static int suspended;
		static int requestedLevel = -1;

		/// <summary>Every error and exception logged since the last <see cref="Reset"/>.</summary>
		public static readonly List<string> Errors = new List<string>();
		/// <summary>The host's part at the end of each frame.</summary>
		public static Action FrameEnded;

		public static void RegisterScene(string name, Action build) { scenes.Add(new KeyValuePair<string, Action>(name, build)); }

		/// <summary>Forgets every scene, object, error, input and preference (a fresh start of the engine).</summary>
		public static void Reset()
		{
			Unload();
			scenes.Clear();
			Errors.Clear();
			requestedLevel = -1;
			FrameEnded = null;
			Time.time = 0;
			Input.Clear();
			PlayerPrefs.DeleteAll();
			AndroidInAppPurchaseManager.Reset();
			Application.Reset();
		}

		public static void LoadLevel(int index)
		{
			Unload();
			suspended++;
			try { scenes[index].Value(); }
			finally { suspended--; }
			Time.timeSinceLevelLoad = 0;
			foreach (GameObject go in objects.ToArray())
				if (go.transform.parent == null) RefreshTree(go.transform);
		}

		/// <summary>Runs the action at the start of the next frame (a plug-in's answer that arrives later).</summary>
		public static void Post(Action action) { posted.Add(action); }

		internal static void RequestLevel(int index) { requestedLevel = index; }
		internal static void RequestLevel(string name) { requestedLevel = scenes.FindIndex(s => s.Key == name); }

		static void Unload()
		{
			foreach (GameObject go in objects.ToArray()) DestroyNow(go);
			objects.Clear();
			routines.Clear();
			posted.Clear();
			timedDestroys.Clear();
			frameDestroys.Clear();
		}

		public static IEnumerable<GameObject> Objects { get { return objects.Where(o => !o.destroyed); } }

		/// <summary>Runs frames of <paramref name="dt"/> seconds until <paramref name="seconds"/> have passed.</summary>
		public static void Run(float seconds, float dt = 1f / 30)
		{
			int frames = Math.Max(1, (int)Math.Round(seconds / dt));
			for (int i = 0; i < frames; i++) Step(dt);
		}

		public static void Step(float dt)
		{
			Time.deltaTime = dt;
			Time.time += dt;
			Time.timeSinceLevelLoad += dt;
			Time.frameCount++;
			Input.BeginFrame();
			foreach (Action a in posted.ToArray()) { posted.Remove(a); a(); }
			List<MonoBehaviour> live = Behaviours();
			foreach (MonoBehaviour b in live)
				if (!b.started && b.isActiveAndEnabled) { b.started = true; Lifecycle(b, "Start"); }
			// FixedUpdate runs exactly once per Step, followed by one Physics.Step, whatever dt
			// is. Unity instead calls FixedUpdate zero or more times per frame to keep pace with
			// its fixed timestep.
			foreach (MonoBehaviour b in live) if (b.started && b.isActiveAndEnabled) Lifecycle(b, "FixedUpdate");
			Physics.Step();
			if (Input.GetMouseButtonDown(0)) MouseDown();
			foreach (MonoBehaviour b in live) if (b.started && b.isActiveAndEnabled) Lifecycle(b, "Update");
			foreach (Coroutine c in routines.ToArray()) if (!c.done && Ready(c)) Resume(c);
			routines.RemoveAll(c => c.done);
			foreach (MonoBehaviour b in live) if (b.started && b.isActiveAndEnabled) Lifecycle(b, "LateUpdate");
			GUI.labels.Clear();
			foreach (MonoBehaviour b in live) if (b.started && b.isActiveAndEnabled) Lifecycle(b, "OnGUI");
			foreach (var d in timedDestroys.ToArray())
				if (d.Key <= Time.time) { timedDestroys.Remove(d); frameDestroys.Add(d.Value); }
			foreach (Object o in frameDestroys.ToArray()) DestroyNow(o);
			frameDestroys.Clear();
			if (FrameEnded != null) FrameEnded();
			if (requestedLevel >= 0) { int level = requestedLevel; requestedLevel = -1; LoadLevel(level); }
		}

		/// <summary>A click calls OnMouseDown on the object whose collider is under the pointer.</summary>
		static void MouseDown()
		{
			Camera cam = Camera.main;
			RaycastHit hit;
			if (cam != null && Physics.Raycast(cam.ScreenPointToRay(Input.mousePosition), out hit)) Notify(hit.collider.gameObject, "OnMouseDown", null);
		}

		static List<MonoBehaviour> Behaviours()
		{
			List<MonoBehaviour> list = new List<MonoBehaviour>();
			foreach (GameObject go in objects)
				if (!go.destroyed)
					foreach (Component c in go.components)
						if (c is MonoBehaviour && !c.destroyed) list.Add((MonoBehaviour)c);
			return list;
		}

		// ---- objects and lifecycle ----

		internal static void Register(GameObject go) { objects.Add(go); }

		internal static void ComponentAdded(Component c)
		{
			if (c is Behaviour && suspended == 0) RefreshComponent((Behaviour)c);
		}

		internal static void RefreshTree(Transform t)
		{
			if (suspended > 0) return;
			foreach (Component c in t.gameObject.components.ToArray())
				if (c is Behaviour) RefreshComponent((Behaviour)c);
			foreach (Transform child in t.children.ToArray()) RefreshTree(child);
		}

		internal static void RefreshComponent(Behaviour b)
		{
			MonoBehaviour m = b as MonoBehaviour;
			if (m == null || suspended > 0 || m.destroyed) return;
			bool active = m.gameObject.activeInHierarchy;
			if (active && !m.awoken) { m.awoken = true; Lifecycle(m, "Awake"); }
			bool run = active && m.enabled && !m.destroyed;
			if (run && !m.running) { m.running = true; Lifecycle(m, "OnEnable"); }
			else if (!run && m.running)
			{
				m.running = false;
				Lifecycle(m, "OnDisable");
				if (!active) m.StopAllCoroutines();
			}
		}

		public static void Destroy(Object obj, float t)
		{
			if (ReferenceEquals(obj, null)) return;
			if (t > 0) timedDestroys.Add(new KeyValuePair<float, Object>(Time.time + t, obj));
			else frameDestroys.Add(obj);
		}

		static void DestroyNow(Object obj)
		{
			if (obj.destroyed) return;
			GameObject go = obj as GameObject;
			// Destroying a Transform here destroys its whole object along with its children. Unity
			// refuses to destroy a Transform component and logs an error instead.
			if (go == null && obj is Transform) go = ((Component)obj).gameObject;
			if (go != null)
			{
				foreach (Transform child in go.transform.children.ToArray()) DestroyNow(child.gameObject);
				foreach (Component c in go.components.ToArray()) DestroyComponent(c);
				go.destroyed = true;
				go.transform.SetParentRaw(null);
				objects.Remove(go);
			}
			else if (obj is Component) DestroyComponent((Component)obj);
			else obj.destroyed = true;
		}

		static void DestroyComponent(Component c)
		{
			if (c.destroyed) return;
			MonoBehaviour m = c as MonoBehaviour;
			if (m != null)
			{
				if (m.running) { m.running = false; Lifecycle(m, "OnDisable"); }
				m.StopAllCoroutines();
				if (m.awoken) Lifecycle(m, "OnDestroy");
			}
			if (!(c is Transform)) c.gameObject.components.Remove(c);
			c.destroyed = true;
		}

		// ---- Instantiate ----

		internal static Object Instantiate(Object original, Vector3? position, Quaternion? rotation)
		{
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject clone;
			suspended++;
			try
			{
				clone = CloneTree(source, null, map);
				foreach (KeyValuePair<Object, Object> pair in map.ToArray())
					if (pair.Key is Component && !(pair.Key is Transform)) CopyFields((Component)pair.Key, (Component)pair.Value, map);
			}
			finally { suspended--; }
			clone.name = source.name + "(Clone)";
			clone.transform.localPosition = position ?? source.transform.position;
			clone.transform.localRotation = rotation ?? source.transform.rotation;
			RefreshTree(clone.transform);
			return map[original];
		}

		static GameObject CloneTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
		{
			GameObject go = new GameObject(source.name, source.transform is RectTransform ? new[] { typeof(RectTransform) } : new Type[0]);
			go.tag = source.tag;
			go.isStatic = source.isStatic;
			go.layer = source.layer;
			go.selfActive = source.selfActive;
			Transform st = source.transform, ct = go.transform;
			ct.SetParentRaw(parent);
			ct.localPosition = st.localPosition;
			ct.localRotation = st.localRotation;
			ct.localScale = st.localScale;
			if (st is RectTransform)
			{
				RectTransform sr = (RectTransform)st, cr = (RectTransform)ct;
				cr.sizeDelta = sr.sizeDelta;
			}
			map[source] = go;
			map[st] = ct;
			foreach (Component c in source.components)
				if (!(c is Transform) && !c.destroyed) map[c] = go.AddComponent(c.GetType());
			foreach (Transform child in st.children) CloneTree(child.gameObject, ct, map);
			return go;
		}

		static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
		{
			bool script = from is MonoBehaviour;
			if (from is Behaviour) ((Behaviour)to).enabled = ((Behaviour)from).enabled;
			for (Type t = from.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (f.IsInitOnly || f.GetCustomAttribute<NonSerializedAttribute>() != null) continue;
					if (script && !f.IsPublic && f.GetCustomAttribute<SerializeField>() == null) continue;
					f.SetValue(to, CopyValue(f.GetValue(from), map));
				}
		}

		static object CopyValue(object value, Dictionary<Object, Object> map)
		{
			Object o = value as Object;
			if (!ReferenceEquals(o, null)) { Object mapped; return map.TryGetValue(o, out mapped) ? mapped : o; }
			Array array = value as Array;
			if (array != null)
			{
				Array copy = (Array)array.Clone();
				for (int i = 0; i < copy.Length; i++) copy.SetValue(CopyValue(copy.GetValue(i), map), i);
				return copy;
			}
			IList list = value as IList;
			if (list != null && value.GetType().IsGenericType)
			{
				IList copy = (IList)Activator.CreateInstance(value.GetType());
				foreach (object item in list) copy.Add(CopyValue(item, map));
				return copy;
			}
			// Any other reference value is returned as is, so the clone shares it with the
			// original. This covers [Serializable] class instances and dictionaries. Unity's
			// Instantiate gives the clone its own copies of serialized nested objects, and leaves
			// unserialized fields such as dictionaries as the clone's own initializers made them.
			return value;
		}

		// ---- messages ----

		public static Type FindType(string name)
		{
			foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
			{
				Type t = a.GetType(name, false);
				if (t != null && typeof(Component).IsAssignableFrom(t)) return t;
			}
			return null;
		}

		static MethodInfo[] Methods(Type type, string name)
		{
			string key = type.FullName + ":" + name;
			MethodInfo[] found;
			if (methods.TryGetValue(key, out found)) return found;
			List<MethodInfo> list = new List<MethodInfo>();
			for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (m.Name == name && m.GetParameters().Length <= 1 && !list.Any(x => x.GetBaseDefinition() == m.GetBaseDefinition())) list.Add(m);
			found = list.ToArray();
			methods[key] = found;
			return found;
		}

		static bool Fits(MethodInfo m, object value, bool hasValue)
		{
			ParameterInfo[] ps = m.GetParameters();
			if (ps.Length == 0) return true;
			if (!hasValue) return false;
			Type p = ps[0].ParameterType;
			return value == null ? !p.IsValueType : p.IsInstanceOfType(value);
		}

		/// <summary>Calls the method of that name on the target, as a message does; returns its result.</summary>
		public static object Call(Component target, string name, object value, bool hasValue)
		{
			bool found;
			return Call(target, name, value, hasValue, out found);
		}

		static object Call(Component target, string name, object value, bool hasValue, out bool found)
		{
			found = false;
			foreach (MethodInfo m in Methods(target.GetType(), name))
			{
				if (!Fits(m, value, hasValue)) continue;
				found = true;
				try { return m.Invoke(target, m.GetParameters().Length == 0 ? null : new[] { value }); }
				catch (TargetInvocationException e) { LogException(e.InnerException); return null; }
			}
			return null;
		}

		static void Lifecycle(MonoBehaviour b, string name)
		{
			object r = Call(b, name, null, false);
			if (r is IEnumerator && name == "Start") StartCoroutine(b, (IEnumerator)r);
		}

		internal static void SendMessage(GameObject go, string name, object value, bool hasValue)
		{
			if (go.destroyed || !go.activeInHierarchy) return;
			bool any = false;
			foreach (Component c in go.components.ToArray())
			{
				if (!(c is MonoBehaviour) || c.destroyed) continue;
				bool found;
				object r = Call(c, name, value, hasValue, out found);
				any |= found;
				if (r is IEnumerator) StartCoroutine((MonoBehaviour)c, (IEnumerator)r);
			}
			if (!any) Debug.LogError("SendMessage " + name + " has no receiver! (" + go.name + ")");
		}

		internal static bool HasMethod(Component c, string name) { return Methods(c.GetType(), name).Length > 0; }

		/// <summary>Calls that method, with the value where it takes one, on every script of the object.</summary>
		internal static void Notify(GameObject go, string name, object value)
		{
			foreach (Component c in go.components.ToArray())
				if (c is MonoBehaviour && !c.destroyed && go.activeInHierarchy) Call(c, name, value, true);
		}

		internal static void LogException(Exception e)
		{
			Debug.LogError(e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace);
		}

		// ---- coroutines ----

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			if (routine == null) return null;
			if (!owner.gameObject.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
				return null;
			}
			Coroutine c = new Coroutine { owner = owner };
			c.stack.Push(routine);
			owner.coroutines.Add(c);
			routines.Add(c);
			Resume(c);
			return c;
		}

		static bool Ready(Coroutine c)
		{
			object w = c.waitingFor;
			if (w is float) return Time.time >= (float)w - 1e-4f;
			if (w is int) return Time.frameCount >= (int)w;
			if (w is WWW) { ((WWW)w).Wait(); return true; }
			if (w is Coroutine) return ((Coroutine)w).done;
			return true;
		}

		static void Resume(Coroutine c)
		{
			while (!c.done)
			{
				if (c.owner.destroyed) { c.done = true; break; }
				IEnumerator top = c.stack.Peek();
				bool more;
				try { more = top.MoveNext(); }
				catch (Exception e) { LogException(e); more = false; c.stack.Clear(); }
				if (!more)
				{
					if (c.stack.Count > 0) c.stack.Pop();
					if (c.stack.Count == 0) c.done = true;
					continue;
				}
				object y = top.Current;
				if (y is IEnumerator) { c.stack.Push((IEnumerator)y); continue; }
				if (y is WaitForSeconds) c.waitingFor = Time.time + ((WaitForSeconds)y).seconds;
				else if (y is WWW || y is Coroutine) c.waitingFor = y;
				else c.waitingFor = Time.frameCount + 1;
				break;
			}
			if (c.done) c.owner.coroutines.Remove(c);
		}
	}
}
