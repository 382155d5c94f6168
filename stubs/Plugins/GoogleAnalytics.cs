// Stand-in for the Google Analytics plug-in: the component in the scene is the instance; LogScreen records
// the screen names.
using System.Collections.Generic;
using UnityEngine;

public class GoogleAnalytics : MonoBehaviour
{
	public static GoogleAnalytics instance;
	public readonly List<string> screens = new List<string>();

	void Awake() { instance = this; }
	void OnDestroy() { if (instance == this) instance = null; }
	public void LogScreen(string title) { screens.Add(title); }
}
