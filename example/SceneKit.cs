using System;
using System.Collections.Generic;
using UnityEngine;

namespace Example
{
	/// <summary>Builds scene objects by path, the way the editor would lay them out.</summary>
	public static class SceneKit
	{
		/// <summary>A root object of the scene (a UI root when <paramref name="ui"/> is set).</summary>
		public static Transform Root(string name, bool ui = true)
		{
			return new GameObject(name, ui ? new[] { typeof(RectTransform) } : new Type[0]).transform;
		}

		/// <summary>Finds or creates each object along the path under the parent; returns the last.</summary>
		public static Transform Ui(Transform parent, string path)
		{
			Transform t = parent;
			foreach (string part in path.Split('/'))
			{
				Transform next = t.Find(part);
				if (next == null)
				{
					next = new GameObject(part, t is RectTransform ? new[] { typeof(RectTransform) } : new Type[0]).transform;
					next.parent = t;
				}
				t = next;
			}
			return t;
		}

		/// <summary>The component of that type on the object at the path, added when it is not there yet.</summary>
		public static T Ui<T>(Transform parent, string path) where T : Component
		{
			Transform t = Ui(parent, path);
			return t.GetComponent<T>() ?? t.gameObject.AddComponent<T>();
		}

		public static T Add<T>(Transform t) where T : Component
		{
			return t.GetComponent<T>() ?? t.gameObject.AddComponent<T>();
		}

		static readonly List<Tuple<Animator, string, Action>> clips = new List<Tuple<Animator, string, Action>>();
		static readonly Dictionary<Animator, int> seen = new Dictionary<Animator, int>();

		/// <summary>
		/// What a clip of the animator does when it plays that state (the part the engine's animations
		/// would do): show or hide panels, fire its animation events.
		/// </summary>
		public static void OnState(Animator animator, string state, Action play)
		{
			clips.Add(Tuple.Create(animator, state, play));
		}

		public static void ClearClips() { clips.Clear(); seen.Clear(); }

		/// <summary>
		/// Plays the clips of every state entered since the last frame; a state that a clip plays gets
		/// its own clip in a further pass of the same frame (in the next frame after eight passes).
		/// </summary>
		public static void PlayClips()
		{
			for (int pass = 0; pass < 8; pass++)
			{
				var entered = new Dictionary<Animator, string>();
				foreach (var clip in clips)
				{
					Animator a = clip.Item1;
					int last;
					if (a == null || seen.TryGetValue(a, out last) && last == a.plays) continue;
					entered[a] = a.state;
					seen[a] = a.plays;
				}
				if (entered.Count == 0) return;
				foreach (var clip in clips.ToArray())
				{
					string state;
					if (clip.Item1 != null && entered.TryGetValue(clip.Item1, out state) && state == clip.Item2) clip.Item3();
				}
			}
		}

		public static Transform Inactive(Transform t) { t.gameObject.SetActive(false); return t; }

		/// <summary>An object by path from a root object's name, inactive objects included.</summary>
		public static Transform Find(string path)
		{
			int slash = path.IndexOf('/');
			string root = slash < 0 ? path : path.Substring(0, slash);
			foreach (GameObject go in Engine.Objects)
				if (go.transform.parent == null && go.name == root)
					return slash < 0 ? go.transform : go.transform.Find(path.Substring(slash + 1));
			return null;
		}
	}
}
