/*
 * Counts frames over roughly one-second windows and draws the last window's count as a label near
 * the bottom of the screen.
 */
using UnityEngine;

public class FPS : MonoBehaviour {
	
	private float timeA;
	
	public int fps;
	public int lastFPS; 
	
	public GUIStyle textStyle;
	
	void Start(){
		timeA = Time.timeSinceLevelLoad;
	}
	
	void Update(){
		if(Time.timeSinceLevelLoad - timeA <= 1){
			fps++;
		} else {
			// The frame that closes a window is not counted in fps, so one is added back.
			lastFPS = fps + 1;
			timeA = Time.timeSinceLevelLoad;
			fps = 0;
		}
	}
	
	void OnGUI () {
		textStyle.fontSize = 44;
		GUI.Label(new Rect(300,Screen.height-60,60,60), string.Empty+lastFPS, textStyle);
	}
}
