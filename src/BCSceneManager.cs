using UnityEngine;

public class BCSceneManager : MonoBehaviour {

	public static int stareaid;
	public static float speedrate;
}
