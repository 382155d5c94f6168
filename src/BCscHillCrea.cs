/*
 * Lays out cnt copies of child "h" in a row to the right of it and moves child "end" just past the
 * last copy.
 */
using UnityEngine;

public class BCscHillCrea : MonoBehaviour {
	public void BCSetHill(int cnt){
		for(int i=0; i<cnt; i++){
			Transform g = transform.Find("h");
			Transform tile = Instantiate(g, new Vector3(0f,0f,0f), Quaternion.identity) as Transform;
			tile.parent = g.parent;
			// Copy i sits 2.82 units per step to the right of "h", so with cnt 3 the copies are at
			// +2.82, +5.64 and +8.46.
			tile.localPosition = new Vector3(g.localPosition.x+2.82f*(i+1), g.localPosition.y, g.localPosition.z);
			tile.localRotation = g.localRotation;
			tile.localScale = new Vector3(1f, 1f, 1f);
			tile.gameObject.isStatic = true;
			// When cnt is zero or less, no copies are made and "end" stays where it is.
			if(i == cnt-1){
				Transform e = transform.Find("end");
				e.localPosition = new Vector3(tile.localPosition.x+2.52f, tile.localPosition.y, tile.localPosition.z);
			}
		}
	}
}
