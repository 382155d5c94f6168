using UnityEngine;

public class BCMisAreaClickBug : MonoBehaviour {

	public AudioSource beffect;
	public Camera camera ;
	public RectTransform f;
	// Update is called once per frame
	void Update () {
		// Each touch that begins casts a ray from its own position.
		foreach (Touch touch in Input.touches) {
			if (touch.phase == TouchPhase.Began) {
				RaycastHit hit;
				Ray ray = camera.ScreenPointToRay(touch.position);
				if (Physics.Raycast(ray, out hit)){
					if(hit.transform.name.Equals("area")){
						f.GetComponent<Animator>().Play("pressed");
						beffect.Play();
					}
				}
			}
		}
	}
}
