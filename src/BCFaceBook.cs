/*
 * Opens a fixed social page through Application.OpenURL when BCGoFacebook runs.
 */
using UnityEngine;

public class BCFaceBook : MonoBehaviour {
	
	public void BCGoFacebook(){
		
		Application.OpenURL("https://social.example/pages/Sample-Studio/000000000000000");
		
	}
}
