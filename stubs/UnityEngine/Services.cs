// Stand-in for the Unity engine's services: Time, Input (set by the host for the next frame), Application,
// Screen, Debug, PlayerPrefs (in memory, written through to a file when the host names one), Resources
// (text assets from the game's Resources folder, blank placeholders for art) and WWW (a real request; with the
// environment variable WWW_BASE set, it goes to that base instead of the named host, keeping path and query).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
	/// <summary>
	/// Input keeps two sides. PressKey, QueueTouches and Click fill the pending side, and each
	/// BeginFrame moves it into what the Get calls read and then empties it, so one press is seen
	/// by exactly one BeginFrame and a click gives down after one and up after the next.
	/// Debug.LogError also keeps every message in Engine.Errors.
	/// </summary>
	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
		public static float timeSinceLevelLoad { get; internal set; }
		public static int frameCount { get; internal set; }
	}

	public enum KeyCode { None, Backspace, Escape, A, D, K, L, S, W, LeftArrow, RightArrow, UpArrow, DownArrow, Space, Return }
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public Vector2 position;
		public Vector2 deltaPosition;
		public TouchPhase phase;
	}

	public static class Input
	{
		static readonly HashSet<KeyCode> nextDown = new HashSet<KeyCode>(), down = new HashSet<KeyCode>();
		static readonly Queue<Touch[]> touchFrames = new Queue<Touch[]>();
		static bool nextMouseDown, nextMouseUp, mouseDown, mouseUp;
		public static Touch[] touches { get; private set; } = new Touch[0];
		public static Vector3 acceleration { get; set; }
		public static Vector3 mousePosition { get; set; }
		public static int touchCount { get { return touches.Length; } }
		public static Touch GetTouch(int index) { return touches[index]; }
		public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
		/// <summary>
		/// Reads the same one-frame set as GetKeyDown, so a held key is not seen after its first
		/// frame; in Unity GetKey stays true while the key is down.
		/// </summary>
		public static bool GetKey(KeyCode key) { return down.Contains(key); }
		public static bool GetMouseButtonDown(int button) { return button == 0 && mouseDown; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && mouseUp; }

		/// <summary>The key counts as pressed during the next frame.</summary>
		public static void PressKey(KeyCode key) { nextDown.Add(key); }
		/// <summary>Each array is the touches of one coming frame, in order.</summary>
		public static void QueueTouches(params Touch[][] frames) { foreach (Touch[] f in frames) touchFrames.Enqueue(f); }
		/// <summary>A click at that screen point: button down in the next frame, up in the one after.</summary>
		public static void Click(Vector3 at) { mousePosition = at; nextMouseDown = true; }

		internal static void BeginFrame()
		{
			down.Clear();
			down.UnionWith(nextDown);
			nextDown.Clear();
			touches = touchFrames.Count > 0 ? touchFrames.Dequeue() : new Touch[0];
			mouseUp = nextMouseUp; nextMouseUp = false;
			mouseDown = nextMouseDown; nextMouseDown = false;
			if (mouseDown) nextMouseUp = true;
		}
		internal static void Clear()
		{
			nextDown.Clear(); down.Clear(); touchFrames.Clear(); touches = new Touch[0];
			nextMouseDown = nextMouseUp = mouseDown = mouseUp = false;
			acceleration = Vector3.zero;
		}
	}

	public enum RuntimePlatform { Android, IPhonePlayer, LinuxPlayer }
	public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

	public static class Application
	{
		public static RuntimePlatform platform { get { return RuntimePlatform.LinuxPlayer; } }
		public static NetworkReachability internetReachability { get; set; } = NetworkReachability.NotReachable;
		public static bool quitRequested { get; private set; }
		public static readonly List<string> openedUrls = new List<string>();
		public static void LoadLevel(int index) { Engine.RequestLevel(index); }
		public static void LoadLevel(string name) { Engine.RequestLevel(name); }
		public static void Quit() { quitRequested = true; }
		public static void OpenURL(string url) { openedUrls.Add(url); }
		internal static void Reset() { quitRequested = false; openedUrls.Clear(); }
	}

	public static class Screen
	{
		/// <summary>
		/// Fixed at 1280 by 720; Unity reports the actual screen size.
		/// </summary>
		public static int width { get { return 1280; } }
		public static int height { get { return 720; } }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.Error.WriteLine(message); }
		public static void LogWarning(object message) { Console.Error.WriteLine("warning: " + message); }
		public static void LogError(object message)
		{
			Engine.Errors.Add(message + "");
			Console.Error.WriteLine("error: " + message);
		}
	}

	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> values = new Dictionary<string, object>();
		static string file;

		/// <summary>Loads the preferences kept in that file and writes every change through to it.</summary>
		public static void UseFile(string path)
		{
			file = path;
			values.Clear();
			if (!File.Exists(path)) return;
			foreach (string line in File.ReadAllLines(path))
			{
				string[] p = line.Split('\t');
				if (p.Length < 3) continue;
				string v = Uri.UnescapeDataString(p[2]);
				values[Uri.UnescapeDataString(p[0])] = p[1] == "i" ? (object)int.Parse(v) : p[1] == "f" ? (object)float.Parse(v, System.Globalization.CultureInfo.InvariantCulture) : v;
			}
		}
		public static IEnumerable<KeyValuePair<string, object>> All { get { return values.OrderBy(v => v.Key); } }

		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue) { object v; return values.TryGetValue(key, out v) && v is int ? (int)v : defaultValue; }
		public static float GetFloat(string key) { return GetFloat(key, 0); }
		public static float GetFloat(string key, float defaultValue) { object v; return values.TryGetValue(key, out v) && v is float ? (float)v : defaultValue; }
		public static string GetString(string key) { return GetString(key, ""); }
		public static string GetString(string key, string defaultValue) { object v; return values.TryGetValue(key, out v) && v is string ? (string)v : defaultValue; }
		public static void SetInt(string key, int value) { Set(key, value); }
		public static void SetString(string key, string value) { Set(key, value); }
		public static void DeleteAll() { values.Clear(); Save(); }
		public static void Save()
		{
			if (file == null) return;
			File.WriteAllLines(file, values.Select(v => Uri.EscapeDataString(v.Key) + "\t" + (v.Value is int ? "i" : v.Value is float ? "f" : "s") + "\t"
				+ Uri.EscapeDataString(v.Value is float ? ((float)v.Value).ToString(System.Globalization.CultureInfo.InvariantCulture) : v.Value + "")));
		}
		/// <summary>
		/// Each set is written to the file at once; Unity writes only on Save or quit.
		/// </summary>
		static void Set(string key, object value) { values[key] = value; Save(); }
	}

	public class TextAsset : Object
	{
		public string text { get; internal set; }
	}
	public class Texture : Object { }
	public class Sprite : Object { }
	public class AudioClip : Object { }
	public class RuntimeAnimatorController : Object { }

	public static class Resources
	{
		public static Object Load(string path) { return Load(path, null); }
		public static T Load<T>(string path) where T : Object { return Load(path, typeof(T)) as T; }
		public static Object Load(string path, Type type)
		{
			if (type == null || type == typeof(TextAsset))
			{
				string dir = Path.Combine(AppContext.BaseDirectory, "Resources");
				foreach (string ext in new[] { ".xml", ".txt" })
				{
					string f = Path.Combine(dir, path + ext);
					if (File.Exists(f)) return new TextAsset { name = Path.GetFileName(path), text = File.ReadAllText(f) };
				}
				if (type != null) return null;
				type = typeof(RuntimeAnimatorController);
			}
			// A type other than TextAsset always gets a new empty object named after the path,
			// never null, whereas Unity returns null when nothing is at the path.
			Object art = (Object)Activator.CreateInstance(type);
			art.name = Path.GetFileName(path);
			return art;
		}
	}

	public class WWW
	{
		readonly Task<string> request;
		string failure;
		static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(2) };

		public WWW(string url)
		{
			request = Fetch(Redirected(url));
		}
		static string Redirected(string url)
		{
			string target = Environment.GetEnvironmentVariable("WWW_BASE");
			Uri named;
			if (string.IsNullOrEmpty(target) || !Uri.TryCreate(url, UriKind.Absolute, out named)) return url;
			return target.TrimEnd('/') + named.PathAndQuery;
		}
		async Task<string> Fetch(string url)
		{
			try { return await client.GetStringAsync(url); }
			catch (Exception e) { failure = string.IsNullOrEmpty(e.Message) ? "request failed" : e.Message; return null; }
		}
		/// <summary>A coroutine that yields the request resumes on the next frame with its answer (or its time-out).</summary>
		internal void Wait() { request.Wait(); }
		public bool isDone { get { return request.IsCompleted; } }
		public string error { get { return isDone ? failure : null; } }
		public string text { get { return isDone ? request.Result ?? "" : ""; } }
		public string data { get { return text; } }
	}
}
