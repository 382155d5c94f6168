using UnityEngine;

public class BCMisAreaClickBug : MonoBehaviour {

	public AudioSource beffect;
	public Camera camera ;
	public RectTransform f;
	// Update is called once per frame
	void Update () {
		// The touch phase only decides when to cast. The ray itself starts from
		// Input.mousePosition, not from touch.position.
		foreach (Touch touch in Input.touches) {
			if (touch.phase == TouchPhase.Began) {
				RaycastHit hit;
				Ray ray = camera.ScreenPointToRay(Input.mousePosition);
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
