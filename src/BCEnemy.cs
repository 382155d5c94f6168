/*
 * Stages an enemy's arm animations by its distance to the main camera and uses the arm child's tag
 * to pick one of two enemy kinds. aid moves from 0 to 1 to 2 as the camera approaches, and stage 2
 * stops all further checks.
 */
using UnityEngine;

public class BCEnemy : MonoBehaviour {
	private int aid = 0;
	private int eid = 0;

	void Update () {
		if(aid == 2){ return; }

		if(eid == 0){
			// The kind is settled on the first frame: the tag "yewcop" gives 1 and any other tag
			// gives 2.
			if(transform.Find("arm").tag.Equals("yewcop")){
				eid = 1;
			} else {
				eid = 2;
			}
		}

		if(Camera.main == null){ return; }

		// The distance is truncated to int before the thresholds below.
		int cameraDistance = (int)Vector3.Distance(transform.position, Camera.main.transform.position);



		if(eid == 2){
			// Kind 2 drops the arm and plays the bolt under 768 units, then shows the arrows and
			// fires LetHit under 480.
			if(aid == 0 && cameraDistance < 768){
				GetComponent<Animator>().Play("arsmy");
				aid = 1;
				BCArmAnim(1);
			} else if(aid == 1 && cameraDistance < 480){
				Transform arm =  transform.Find("arm");

				arm.transform.Find("arrows").gameObject.SetActive(true);

				BCArmAnim(2);

				aid = 2;
			}
		} else if(eid == 1){
			// Kind 1 uses other thresholds: the arm appears under 1536 units and the shield plays
			// under 384.
			if(aid == 0 && cameraDistance < 768*2){
				transform.Find("arm").gameObject.SetActive(true);
				aid = 1;

			} else if(aid == 1 && cameraDistance < 192*2){

				BCArmAnim(0);
				aid = 2;
			}
		}

	}

	private void BCDoHit(){
		transform.Find("efe").GetComponent<ParticleSystem>().Play();

		// Random.Range with int bounds excludes the upper bound, so rand is 0 or 1.
		int rand = Random.Range(0,2);

		switch(rand){
		case 0:
			GetComponent<Animator>().Play("dohit");
			break;
		case 1:
			GetComponent<Animator>().Play("dohil");
			break;
		}

	}

	private void BCArmAnim(int aid){
		switch(aid){
		case 0:
			if(eid == 1){
				transform.Find("arm").gameObject.GetComponent<Animator>().Play("shield");
			}
			break;
		case 1:
			if(eid == 2){
				transform.Find("arm").gameObject.GetComponent<Animator>().SetTrigger("Fall");
				transform.Find("bolt").GetComponent<ParticleSystem>().Play();
				// The bolt object is destroyed one second after its effect starts.
				Destroy(transform.Find("bolt").gameObject,1);
			}
			break;
		case 2:
			if(eid == 2){
				transform.Find("arm").gameObject.GetComponent<Animator>().SetTrigger("LetHit");
			}
			break;
		case 3:
			if(eid == 2){
				transform.Find("arm").gameObject.GetComponent<Animator>().Play("hittoc");
			}
			break;
		}
	}

	public void BCFroClear(){
		transform.parent.SendMessage("BCFroClear");
	}
}
