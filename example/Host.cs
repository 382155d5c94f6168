using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace Example
{
	/// <summary>
	/// The engine's part: loads the scene, runs frames, and turns typed commands into taps, keys and
	/// animation events.
	/// </summary>
	public class Host
	{
		public const float FrameTime = 1f / 30;
		readonly TextWriter output;
		int urlsShown = Application.openedUrls.Count;

		public Host(TextWriter output)
		{
			this.output = output;
			MainScene.Register();
			SampleScene.Register();
			Engine.FrameEnded = SceneKit.PlayClips;
		}

		/// <summary>Loads main and runs its first frame, where the home canvas's opening clip fires SetAllDefaults and CheckTutorial.</summary>
		public void LoadMain()
		{
			Engine.LoadLevel(0);
			Engine.Step(FrameTime);
		}

		/// <summary>Runs one command line; false when it was quit.</summary>
		public bool Execute(string line)
		{
			string[] words = line.Trim().Split(new[] { ' ' }, 4, StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0) return true;
			switch (words[0])
			{
				case "scene": if (words.Length > 1 && words[1] == "sample") LoadSample(); else LoadMain(); break;
				case "tick": Engine.Run(float.Parse(words[1], CultureInfo.InvariantCulture), FrameTime); break;
				case "send": Send(words); break;
				case "key": Input.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), words[1])); Engine.Step(FrameTime); break;
				case "swipe": Swipe(words[1]); break;
				case "text": Print(words[1], t => Texts(t, false)); break;
				case "anim": Print(words[1], Anim); break;
				case "active": Print(words[1], t => t.gameObject.activeInHierarchy + " (self " + t.gameObject.activeSelf + ")"); break;
				case "prefs": foreach (var p in PlayerPrefs.All) output.WriteLine(p.Key + " = " + p.Value); break;
				case "dump": Dump(words.Length > 1 ? SceneKit.Find(words[1]) : null); break;
				case "quit": return false;
				case "click": Click(float.Parse(words[1], CultureInfo.InvariantCulture), float.Parse(words[2], CultureInfo.InvariantCulture)); break;
				case "gui": Gui(); break;
				case "play": Play(words); break;
				default: output.WriteLine("unknown command: " + words[0]); break;
			}
			while (urlsShown < Application.openedUrls.Count) output.WriteLine("open " + Application.openedUrls[urlsShown++]);
			return !Application.quitRequested;
		}

		void Send(string[] words)
		{
			Transform t = SceneKit.Find(words[1]);
			if (t == null) { output.WriteLine("no object " + words[1]); return; }
			if (words.Length > 3) t.SendMessage(words[2], Argument(words[3]));
			else t.SendMessage(words[2]);
			Engine.Step(FrameTime);
		}

		/// <summary>A button wired straight to an animator: plays that state, then runs a frame.</summary>
		void Play(string[] words)
		{
			Transform t = SceneKit.Find(words[1]);
			Animator a = t == null ? null : t.GetComponent<Animator>();
			if (a == null) { output.WriteLine("no animator " + words[1]); return; }
			a.Play(words[2]);
			Engine.Step(FrameTime);
		}

		/// <summary>An int, a float, a list of ints "1,2,3", or else the text itself.</summary>
		public static object Argument(string text)
		{
			int i;
			float f;
			if (int.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out i)) return i;
			if (float.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out f)) return f;
			if (text.Contains(',') && text.Split(',').All(p => int.TryParse(p, out i))) return text.Split(',').Select(int.Parse).ToArray();
			return text;
		}

		/// <summary>A finger down, a move of 60 pixels that way, and up, over three frames.</summary>
		public static void Swipe(string direction)
		{
			Vector2 start = new Vector2(Screen.width / 2, Screen.height / 2);
			Vector2 d = direction == "up" ? new Vector2(0, 60) : direction == "down" ? new Vector2(0, -60)
				: direction == "left" ? new Vector2(-60, 0) : new Vector2(60, 0);
			Input.QueueTouches(
				new[] { new Touch { position = start, phase = TouchPhase.Began } },
				new[] { new Touch { position = start + d, deltaPosition = d, phase = TouchPhase.Moved } },
				new[] { new Touch { position = start + d, phase = TouchPhase.Ended } });
			for (int i = 0; i < 3; i++) Engine.Step(FrameTime);
		}

		void Print(string path, Func<Transform, string> show)
		{
			Transform t = SceneKit.Find(path);
			output.WriteLine(t == null ? "no object " + path : show(t));
		}

		static string Anim(Transform t)
		{
			Animator a = t.GetComponent<Animator>();
			return a == null ? "no animator" : "state " + a.state + (a.enabled ? "" : " (disabled)") + (a.runtimeAnimatorController != null ? " controller " + a.runtimeAnimatorController.name : "");
		}

		/// <summary>The texts shown under that object: its active Text components with their paths.</summary>
		public static string Texts(Transform t, bool activeOnly)
		{
			return string.Join(Environment.NewLine, t.gameObject.GetComponents<Text>().Select(x => x.text)
				.Concat(Descendants(t, "").Where(p => !activeOnly || p.Item1.gameObject.activeInHierarchy)
					.SelectMany(p => p.Item1.GetComponents<Text>().Select(x => p.Item2 + ": " + x.text))));
		}

		static System.Collections.Generic.IEnumerable<Tuple<Transform, string>> Descendants(Transform t, string prefix)
		{
			foreach (Transform c in t)
			{
				string path = prefix + c.name;
				yield return Tuple.Create(c, path);
				foreach (var d in Descendants(c, path + "/")) yield return d;
			}
		}

		void Dump(Transform t)
		{
			if (t == null)
				foreach (GameObject go in Engine.Objects.Where(o => o.transform.parent == null).ToList()) DumpTree(go.transform, "");
			else DumpTree(t, "");
		}

		void DumpTree(Transform t, string indent)
		{
			string comps = string.Join(", ", t.gameObject.AllComponents().Where(c => !(c is Transform)).Select(c => c.GetType().Name));
			output.WriteLine(indent + t.name + (t.gameObject.activeSelf ? "" : " [inactive]") + (t.tag != "Untagged" ? " #" + t.tag : "") + (comps.Length > 0 ? " (" + comps + ")" : ""));
			foreach (Transform c in t) DumpTree(c, indent + "  ");
		}

		/// <summary>Loads the effects sample and runs its first frame.</summary>
		public void LoadSample()
		{
			Engine.LoadLevel(SampleScene.Level);
			Engine.Step(FrameTime);
		}

		/// <summary>A tap at that screen point: mouse button and a touch down in one frame, up in the next.</summary>
		public static void Click(float x, float y)
		{
			Vector2 at = new Vector2(x, y);
			Input.Click(at);
			Input.QueueTouches(new[] { new Touch { position = at, phase = TouchPhase.Began } }, new[] { new Touch { position = at, phase = TouchPhase.Ended } });
			for (int i = 0; i < 2; i++) Engine.Step(FrameTime);
		}

		/// <summary>The labels drawn by OnGUI in the last frame and the active GUITexts.</summary>
		void Gui()
		{
			foreach (string label in GUI.labels) output.WriteLine("label: " + label);
			foreach (GameObject go in Engine.Objects.Where(o => o.activeInHierarchy).ToList())
				foreach (GUIText t in go.GetComponents<GUIText>()) output.WriteLine(go.name + ": " + t.text);
		}

		/// <summary>The home screen: the active texts of the home canvas.</summary>
		public void PrintHome()
		{
			output.WriteLine("== home ==");
			output.WriteLine(Texts(SceneKit.Find("home"), true));
		}
	}
}
