/*
 * A left click raycasts from the main camera up to 1000 units and spawns the selected particle
 * prefab above the hit point. The arrow keys destroy the last spawn and step particleNum through
 * particlePrefab, wrapping at both ends. The GUIText shows the selected prefab's name every frame.
 */
using UnityEngine;

public class FTPL_SampleSceneGUI : MonoBehaviour {

	public GUIText prefabName;
	public GameObject[] particlePrefab;
	public int particleNum=0;

	private GameObject effectPrefab;
															
	void Start(){

	}
		
		void Update()
		{
				if(Input.GetMouseButtonDown(0))
						{
						// Prefabs at index 0 to 2 spawn 2 units above the hit point, later ones 1
						// unit.
						if(particleNum<3){
				Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
								RaycastHit hit;
				
				if (Physics.Raycast (ray, out hit, 1000)) {
						effectPrefab = Instantiate (particlePrefab [particleNum], new Vector3 (hit.point.x, hit.point.y + 2f, hit.point.z), Quaternion.Euler (0, 0, 0)) as GameObject;
						}
								}else{
								Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
								RaycastHit hit;
						
						if (Physics.Raycast (ray, out hit, 1000)) {
								effectPrefab = Instantiate (particlePrefab [particleNum], new Vector3 (hit.point.x, hit.point.y + 1f, hit.point.z), Quaternion.Euler (0, 0, 0)) as GameObject;
						}
								}
				
				}

				if(Input.GetKeyDown(KeyCode.LeftArrow))
				{
					Destroy(effectPrefab);
					particleNum--;
					// With five prefabs, for example, Left from index 0 wraps to 4, and Right from
					// 4 wraps to 0.
					if(particleNum<0){
						particleNum=particlePrefab.Length-1;
					}
				}

				if(Input.GetKeyDown(KeyCode.RightArrow))
				{
					Destroy(effectPrefab);
					particleNum++;
					if(particleNum>particlePrefab.Length-1){
						particleNum=0;
					}
				}
		
		prefabName.text = particlePrefab [particleNum].name;
		}

}
