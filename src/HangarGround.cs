/*
 * Lays out a hangar floor by placing, showing and sometimes cloning two children found by name,
 * "ds" and "si", at the corners x = ±16, z = ±4 of this transform, with ds at height 2.24 and si
 * at 0.6. HType passes its id straight to the private switch, which picks one of twelve layouts.
 * Case 1 fills all four corners with ds and the default branch fills them with si. Cases 2 and 3
 * give two of each, cases 8 and 11 place only ds, and the rest place one of each. Every placement
 * at z = +4 gets a local z scale of -1, flipping it on z.
 */
using UnityEngine;

public class HangarGround : MonoBehaviour {

	/// <summary>
	/// Public entry that only forwards to the private switch; no check on the id is made here.
	/// </summary>
	public void HType(int id)
	{
		HSetType(id);
	}
	/// <summary>
	/// Each call finds the same two named children again, so a second call moves the originals but
	/// adds a further set of clones; a missing child makes Find return null and the first property
	/// access throws.
	/// </summary>
	private void HSetType(int type)
	{
		Transform tg, t, gx, tn;
		
		switch(type)
		{
		// Case 11 and case 8 differ only in the corner: z = +4 with the flip here, z = -4 without
		// it.
		case 11:
			gx = transform.Find("ds");
			gx.localPosition = new Vector3(16,2.24f,4);
			gx.gameObject.isStatic = true;
			gx.gameObject.SetActive(true);
			gx.localScale = new Vector3(1,1,-1);
			break;
		case 10:
			gx = transform.Find("ds");
			gx.localPosition = new Vector3(16,2.24f,4);
			gx.gameObject.isStatic = true;
			gx.gameObject.SetActive(true);
			gx.localScale = new Vector3(1,1,-1);
			
			tn = transform.Find("si");
			tn.localPosition = new Vector3(16,.6f,-4);
			tn.gameObject.isStatic = true;
			tn.gameObject.SetActive(true);
			break;
		case 9:
			gx = transform.Find("ds");
			gx.localPosition = new Vector3(-16,2.24f,-4);
			gx.gameObject.isStatic = true;
			gx.gameObject.SetActive(true);
			
			tn = transform.Find("si");
			tn.localPosition = new Vector3(-16,.6f,4);
			tn.gameObject.isStatic = true;
			tn.gameObject.SetActive(true);
			tn.localScale = new Vector3(1,1,-1);
			break;
		case 8:
			gx = transform.Find("ds");
			gx.localPosition = new Vector3(16,2.24f,-4);
			gx.gameObject.isStatic = true;
			gx.gameObject.SetActive(true);
			break;
		case 7:
			gx = transform.Find("ds");
			gx.localPosition = new Vector3(16,2.24f,4);
			gx.gameObject.isStatic = true;
			gx.gameObject.SetActive(true);
			gx.localScale = new Vector3(1,1,-1);
			
			tn = transform.Find("si");
			tn.localPosition = new Vector3(-16,.6f,-4);
			tn.gameObject.isStatic = true;
			tn.gameObject.SetActive(true);
			break;
		case 6:
			gx = transform.Find("ds");
			gx.localPosition = new Vector3(-16,2.24f,4);
			gx.gameObject.isStatic = true;
			gx.gameObject.SetActive(true);
			gx.localScale = new Vector3(1,1,-1);
			
			tn = transform.Find("si");
			tn.localPosition = new Vector3(16,.6f,-4);
			tn.gameObject.isStatic = true;
			tn.gameObject.SetActive(true);
			break;
		case 5:
			gx = transform.Find("ds");
			gx.localPosition = new Vector3(-16,2.24f,-4);
			gx.gameObject.isStatic = true;
			gx.gameObject.SetActive(true);
			
			tn = transform.Find("si");
			tn.localPosition = new Vector3(16,.6f,4);
			tn.gameObject.isStatic = true;
			tn.gameObject.SetActive(true);
			tn.localScale = new Vector3(1,1,-1);
			break;
		case 4:
			gx = transform.Find("ds");
			gx.localPosition = new Vector3(16,2.24f,-4);
			gx.gameObject.isStatic = true;
			gx.gameObject.SetActive(true);
			
			tn = transform.Find("si");
			tn.localPosition = new Vector3(-16,.6f,4);
			tn.gameObject.isStatic = true;
			tn.gameObject.SetActive(true);
			tn.localScale = new Vector3(1,1,-1);
			break;
		case 3:
			gx = transform.Find("ds");
			gx.localPosition = new Vector3(16,2.24f,-4);
			gx.gameObject.isStatic = true;
			gx.gameObject.SetActive(true);

			// The clone is made after the original is activated, so it starts active; the world
			// position and rotation passed here are overwritten right after reparenting.
			tg = Instantiate(gx, new Vector3(0,0,0), Quaternion.identity) as Transform;
			// Assigning parent keeps the world transform, so local rotation, position and scale
			// are all set explicitly afterwards.
			tg.parent = gx.parent;
			tg.localRotation = gx.localRotation;
			tg.localPosition = new Vector3(16,2.24f,4);
			tg.localScale = new Vector3(1,1,-1);
			
			tn = transform.Find("si");
			tn.localPosition = new Vector3(-16,.6f,-4);
			tn.gameObject.isStatic = true;
			tn.gameObject.SetActive(true);
			tg = Instantiate(tn, new Vector3(0,0,0), Quaternion.identity) as Transform;
			tg.parent = tn.parent;
			tg.localRotation = tn.localRotation;
			tg.localPosition = new Vector3(-16,.6f,4);
			tg.localScale = new Vector3(1,1,-1);
			break;
		case 2:
			gx = transform.Find("ds");
			gx.localPosition = new Vector3(-16,2.24f,-4);
			gx.gameObject.isStatic = true;
			gx.gameObject.SetActive(true);
			
			tg = Instantiate(gx, new Vector3(0,0,0), Quaternion.identity) as Transform;
			tg.parent = gx.parent;
			tg.localRotation = gx.localRotation;
			tg.localPosition = new Vector3(-16,2.24f,4);
			tg.localScale = new Vector3(1,1,-1);
			
			tn = transform.Find("si");
			tn.localPosition = new Vector3(16,.6f,-4);
			tn.gameObject.isStatic = true;
			tn.gameObject.SetActive(true);
			tg = Instantiate(tn, new Vector3(0,0,0), Quaternion.identity) as Transform;
			tg.parent = tn.parent;
			tg.localRotation = tn.localRotation;
			tg.localPosition = new Vector3(16,.6f,4);
			tg.localScale = new Vector3(1,1,-1);
			break;
		// Here the ds original takes corner (-16, -4) and three clones fill the others; only the
		// clone at z = -4 is reset to scale 1, and the two at z = +4 are flipped.
		case 1:
			tn = transform.Find("ds");
			tn.localPosition = new Vector3(-16,2.24f,-4);
			tn.gameObject.isStatic = true;
			tn.gameObject.SetActive(true);
			tg = Instantiate(tn, new Vector3(0,0,0), Quaternion.identity) as Transform;
			tg.parent = tn.parent;
			tg.localRotation = tn.localRotation;
			tg.localPosition = new Vector3(16,2.24f,-4);
			tg.localScale = new Vector3(1,1,1);
			
			tg = Instantiate(tn, new Vector3(0,0,0), Quaternion.identity) as Transform;
			tg.parent = tn.parent;
			tg.localRotation = tn.localRotation;
			tg.localPosition = new Vector3(-16,2.24f,4);
			tg.localScale = new Vector3(1,1,-1);
			tg = Instantiate(tn, new Vector3(0,0,0), Quaternion.identity) as Transform;
			tg.parent = tn.parent;
			tg.localRotation = tn.localRotation;
			tg.localPosition = new Vector3(16,2.24f,4);
			tg.localScale = new Vector3(1,1,-1);
			break;
		// Any id other than 1 to 11, including 0 and negatives, lays out si the same way case 1
		// lays out ds, at height 0.6.
		default:
			tn = transform.Find("si");
			tn.localPosition = new Vector3(-16,.6f,-4);
			tn.gameObject.isStatic = true;
			tn.gameObject.SetActive(true);
			tg = Instantiate(tn, new Vector3(0,0,0), Quaternion.identity) as Transform;
			tg.parent = tn.parent;
			tg.localRotation = tn.localRotation;
			tg.localPosition = new Vector3(16,.6f,-4);
			tg.localScale = new Vector3(1,1,1);
			
			tg = Instantiate(tn, new Vector3(0,0,0), Quaternion.identity) as Transform;
			tg.parent = tn.parent;
			tg.localRotation = tn.localRotation;
			tg.localPosition = new Vector3(-16,.6f,4);
			tg.localScale = new Vector3(1,1,-1);
			tg = Instantiate(tn, new Vector3(0,0,0), Quaternion.identity) as Transform;
			tg.parent = tn.parent;
			tg.localRotation = tn.localRotation;
			tg.localPosition = new Vector3(16,.6f,4);
			tg.localScale = new Vector3(1,1,-1);
			break;
		}
	}
}
