// Stand-in for the effects pack's demo script CFX_Demo_Translate: moves its object along a direction while
// enabled.
using UnityEngine;

public class CFX_Demo_Translate : MonoBehaviour
{
	public float speed = 30f;
	public Vector3 direction = Vector3.forward;

	void Update() { transform.Translate(direction * speed * Time.deltaTime); }
}
