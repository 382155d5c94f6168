/*
 * Lays out the mission markers on a map for the player's current mission. Start reads the stored
 * mission index, and EnableMisses gathers the children named "0", "1", … into an array. SetXY then
 * picks a fixed camera position and marker layout for that index. Each placed marker goes through
 * SetMissionGraphics, which marks earlier missions done, makes the current one clickable and
 * animated, and only reveals later ones. Markers a layout leaves out keep their scene state and
 * position.
 */
using UnityEngine;

public class MMSetMissonsXY : MonoBehaviour {

	/// <summary>
	/// Between layouts only this camera's local x changes; y 300 and z -380 are the same in every
	/// case.
	/// </summary>
	public Camera xcamera;

	/// <summary>
	/// The initial 6 is replaced in Start by the stored value, or by 0 when the key is missing.
	/// </summary>
	int missionId = 6;

	/// <summary>
	/// misses[i] holds the child named i. EnableMisses fills it, and it must be filled before SetXY
	/// runs.
	/// </summary>
	RectTransform[] misses;
	void Start () {

		missionId = PlayerPrefs.GetInt("currmiss");
		EnableMisses();
	}

	void EnableMisses() {
		// Children must be named by their index, from 0 to childCount-1, or Find returns null and
		// the lookup throws. Layouts index up to marker 9, so with fewer than ten children those
		// layouts run past the array.
		int chldcnt = transform.childCount;
		misses = new RectTransform[chldcnt];
		for (int i = 0; i < chldcnt; i++) {
			misses[i] = transform.Find("" + i).gameObject.GetComponent<RectTransform>();
		}
		SetXY();
	}

	void SetMissionGraphics(int i) {

		// Earlier missions get the "off" overlay, and their image is tinted black (RGB 0,0,0 with
		// alpha 1).
		if (i < missionId) {
			misses[i].transform.Find("off").gameObject.SetActive(true);
			misses[i].transform.Find("imge").gameObject.GetComponent<UnityEngine.UI.Image>().color = new Color(0f,0f,0f);
		} else if (i == missionId) {
			misses[i].transform.Find("imge").gameObject.GetComponent<UnityEngine.UI.Button>().enabled = true;
			misses[i].gameObject.GetComponent<Animator>().SetTrigger("Fiesta");
		}
		// Every marker passed in becomes visible, whichever branch ran.
		misses[i].gameObject.SetActive(true);

	} 

	/// <summary>
	/// Depends on misses being filled by EnableMisses, so calling it earlier throws. Indices
	/// outside 0–9 match no case, so no marker is placed or shown and the camera stays where it
	/// was.
	/// </summary>
	public void SetXY() {






		switch (missionId) { 
			
		case 0:
			xcamera.transform.localPosition = new Vector3 (-32f, 300f, -380f);

			// In layouts 0 and 4 through 9, the current mission's marker sits at x 84; the camera
			// x and the other markers' positions are what differ.
			misses [0].anchoredPosition = new Vector2 (84f, 80f); 
			SetMissionGraphics (0);
		
			misses [1].anchoredPosition = new Vector2 (64f, 320f); 
			SetMissionGraphics (1);

			
			misses [2].anchoredPosition = new Vector2 (184f, 436f); 
			SetMissionGraphics (2);

			break;

			
		case 1:
			xcamera.transform.localPosition = new Vector3 (-64f, 300f, -380f);
			
			misses [0].anchoredPosition = new Vector2 (160f, 80f); 
			SetMissionGraphics (0);
			
			misses [1].anchoredPosition = new Vector2 (116f, 320f); 
			SetMissionGraphics (1);
			
			misses [2].anchoredPosition = new Vector2 (224f, 436f); 
			SetMissionGraphics (2);
			
			break;
			
		// Example for missionId 2: markers 0 and 1 are done, 2 is current, and 3 and 7 are
		// upcoming.
		case 2:
			xcamera.transform.localPosition = new Vector3 (0f, 300f, -380f);
			
			misses [0].anchoredPosition = new Vector2 (12f, 80f); 
			SetMissionGraphics (0);
			
			misses [1].anchoredPosition = new Vector2 (10f, 320f); 
			SetMissionGraphics (1);

			
			misses [2].anchoredPosition = new Vector2 (140f, 436f); 
			SetMissionGraphics (2);

			
			misses [3].anchoredPosition = new Vector2 (390f, 440f); 
			SetMissionGraphics (3);

			// Marker 7 is placed here even though markers 4 to 6 are not.
			misses[7].anchoredPosition = new Vector2(400f, 200f);
			SetMissionGraphics (7);

			break;
		// Marker 2 is done, 3 is current, and 4, 6, 7 and 8 are upcoming; marker 5 is not touched.
		case 3:
			xcamera.transform.localPosition = new Vector3 (220f, 300f, -380f);
			
			
			misses [2].anchoredPosition = new Vector2 (-150f, 430f); 
			SetMissionGraphics (2);
			
			misses [3].anchoredPosition = new Vector2 (104f, 430f); 
			SetMissionGraphics (3);

			misses [4].anchoredPosition = new Vector2 (340f, 390f); 
			SetMissionGraphics (4);

			
			misses [6].anchoredPosition = new Vector2 (150f, 300f); 
			SetMissionGraphics (6);

			
			misses [7].anchoredPosition = new Vector2 (-32f, 190f); 
			SetMissionGraphics (7);
			

			misses [8].anchoredPosition = new Vector2 (200f, -20f); 
			SetMissionGraphics (8);



			
			break;
			
		case 4:
			xcamera.transform.localPosition = new Vector3 (400f, 300f, -380f);
			
			
			// Example for missionId 4: marker 3 looks done, 4 becomes the clickable current one,
			// and 5, 6, 8 and 9 appear as upcoming; marker 7 is left alone.
			misses [3].anchoredPosition = new Vector2 (-130f, 430f); 
			SetMissionGraphics (3);
			
			misses [4].anchoredPosition = new Vector2 (84f, 390f); 
			SetMissionGraphics (4);
			
			misses [5].anchoredPosition = new Vector2 (190f, 260f); 
			SetMissionGraphics (5);
			
			misses [6].anchoredPosition = new Vector2 (-160f, 300f); 
			SetMissionGraphics (6);


			
			misses [8].anchoredPosition = new Vector2 (-250f, -20f); 
			SetMissionGraphics (8);
			
			
			misses [9].anchoredPosition = new Vector2 (220f, 40f); 
			SetMissionGraphics (9);
			
			
			break;
		// Markers 3 and 4 are done, 5 is current, and 6 and 9 are upcoming.
		case 5:
			xcamera.transform.localPosition = new Vector3 (460f, 300f, -380f);
			
			misses [3].anchoredPosition = new Vector2 (-210f, 430f); 
			SetMissionGraphics (3);
			
			misses [4].anchoredPosition = new Vector2 (0f, 390f); 
			SetMissionGraphics (4);
			
			misses [5].anchoredPosition = new Vector2 (84f, 260f); 
			SetMissionGraphics (5);
			
			misses [6].anchoredPosition = new Vector2 (-250f, 300f); 
			SetMissionGraphics (6);
			
			misses [9].anchoredPosition = new Vector2 (70f, 40f); 
			SetMissionGraphics (9);
			
			
			break;




		// Markers 2 to 5 are done, 6 is current, and 7 and 8 are upcoming.
		case 6:
			xcamera.transform.localPosition = new Vector3 (260f, 300f, -380f);
			
			
			misses [2].anchoredPosition = new Vector2 (-200f, 430f); 
			SetMissionGraphics (2);
			
			misses [3].anchoredPosition = new Vector2 (40f, 430f); 
			SetMissionGraphics (3);
			
			misses [4].anchoredPosition = new Vector2 (280f, 390f); 
			SetMissionGraphics (4);
			
			misses [5].anchoredPosition = new Vector2 (420f, 260f); 
			SetMissionGraphics (5);
			
			misses [6].anchoredPosition = new Vector2 (84f, 300f); 
			SetMissionGraphics (6);
			
			
			misses [7].anchoredPosition = new Vector2 (-110f, 190f); 
			SetMissionGraphics (7);
			
			
			misses [8].anchoredPosition = new Vector2 (100f, -20f); 
			SetMissionGraphics (8);
			
			
			break;
		
		case 7:
			xcamera.transform.localPosition = new Vector3 (164f, 300f, -380f);
			
			
			
			// Marker 1 is placed only in this layout and layouts 0 to 2; here it is done, like
			// markers 2 to 6.
			misses [1].anchoredPosition = new Vector2 (-256f, 320f); 
			SetMissionGraphics (1);

			misses [2].anchoredPosition = new Vector2 (-76f, 430f); 
			SetMissionGraphics (2);
			
			misses [3].anchoredPosition = new Vector2 (180f, 430f); 
			SetMissionGraphics (3);
			
			misses [4].anchoredPosition = new Vector2 (420f, 390f); 
			SetMissionGraphics (4);

			
			misses [6].anchoredPosition = new Vector2 (240f, 300f); 
			SetMissionGraphics (6);
			
			
			misses [7].anchoredPosition = new Vector2 (84f, 190f); 
			SetMissionGraphics (7);
			
			
			misses [8].anchoredPosition = new Vector2 (350f, -20f); 
			SetMissionGraphics (8);
			
			
			break;

			
		// Places the same markers as layout 6 (2 to 8) at shifted positions; marker 8 is current
		// and all others are done.
		case 8:
			xcamera.transform.localPosition = new Vector3 (266f, 300f, -380f);
			
			misses [2].anchoredPosition = new Vector2 (-204f, 430f); 
			SetMissionGraphics (2);
			
			misses [3].anchoredPosition = new Vector2 (32f, 430f); 
			SetMissionGraphics (3);
			
			misses [4].anchoredPosition = new Vector2 (272f, 390f); 
			SetMissionGraphics (4);
			
			misses [5].anchoredPosition = new Vector2 (416f, 260f); 
			SetMissionGraphics (5);
			
			misses [6].anchoredPosition = new Vector2 (70f, 300f); 
			SetMissionGraphics (6);
			
			
			misses [7].anchoredPosition = new Vector2 (-120f, 196f); 
			SetMissionGraphics (7);
			
			
			misses [8].anchoredPosition = new Vector2 (84f, -20f); 
			SetMissionGraphics (8);
			
			
			break;
			
		// Places the same markers as layout 5 (3, 4, 5, 6 and 9); all are done except marker 9,
		// which is current.
		case 9:
			xcamera.transform.localPosition = new Vector3 (454f, 300f, -380f);
			
			
			misses [3].anchoredPosition = new Vector2 (-200f, 430f); 
			SetMissionGraphics (3);
			
			misses [4].anchoredPosition = new Vector2 (4f, 390f); 
			SetMissionGraphics (4);
			
			misses [5].anchoredPosition = new Vector2 (96f, 260f); 
			SetMissionGraphics (5);
			
			misses [6].anchoredPosition = new Vector2 (-240f, 300f); 
			SetMissionGraphics (6);
			
			misses [9].anchoredPosition = new Vector2 (84f, 40f); 
			SetMissionGraphics (9);
			
			
			break;


		}

	}
}
