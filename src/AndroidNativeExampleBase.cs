/*
 * Logs a warning in Awake when the app runs on any platform other than Android.
 */
using UnityEngine;
using UnityEngine.UI;


public class AndroidNativeExampleBase: MonoBehaviour {

    public  virtual void Awake() {
    	if(Application.platform != RuntimePlatform.Android) {
    		Debug.LogWarning("The Android Native Example Scene will only work on Real Android Device");
    	}   	
    }
}
