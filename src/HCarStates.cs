/*
 * Poses this object according to a numeric state id. Each id fully rewrites the local rotation
 * about Y and the local scale, and moves the child "sdw" to an offset that suits that pose. Some
 * ids also switch on the child "smk". BCFroClear only passes a "BCFroClear" message on to the
 * parent.
 */
using UnityEngine;

public class HCarStates : MonoBehaviour
{
	/// <summary>
	/// Public entry that can be reached by SendMessage; any id outside 1 to 11 matches no case and
	/// leaves the transform as it was.
	/// </summary>
	public void HState(int id){
		HSetState(id);
	}

	/// <summary>
	/// SendMessage with default options expects the parent to have a receiver for "BCFroClear".
	/// </summary>
	public void BCFroClear(){
		transform.parent.SendMessage("BCFroClear");
	}

	/// <summary>
	/// Rotation, scale and the "sdw" position are set in every case, so a pose does not depend on
	/// the one before it; "smk" is only ever switched on here, so it stays active when a later id
	/// omits it.
	/// </summary>
	private void HSetState(int type){
		switch(type){
		case 1://_/1
			this.transform.localEulerAngles = new Vector3(0f,0f,0f);
			this.transform.localScale= new Vector3(1f,1f,1f);
			transform.Find("sdw").localPosition= new Vector3(1f,-1.5f,1f);
			break;
		case 2://_\0
			this.transform.localEulerAngles = new Vector3(0f,0f,0f);
			this.transform.localScale= new Vector3(1f,1f,1f);
			transform.Find("sdw").localPosition= new Vector3(-0.8f,-1.5f,1f);
			transform.Find("smk").gameObject.SetActive(true);
			break;
		case 3://_\1
			this.transform.localEulerAngles = new Vector3(0f,0f,0f);
			// A Z scale of -1 mirrors the model front to back; ids 3, 7 and 10 use it.
			this.transform.localScale= new Vector3(1f,1f,-1f);
			transform.Find("sdw").localPosition= new Vector3(-0.8f,-1.5f,0.4f);
			break;
		case 4://~\0
			this.transform.localEulerAngles = new Vector3(0f,340f,0f);
			this.transform.localScale= new Vector3(1f,1f,1f);
			transform.Find("sdw").localPosition= new Vector3(-0.8f,-1.5f,0.4f);
			transform.Find("smk").gameObject.SetActive(true);
			break;
		case 5://_\0
			this.transform.localEulerAngles = new Vector3(0f,0f,0f);
			this.transform.localScale= new Vector3(1f,1f,1f);
			transform.Find("sdw").localPosition= new Vector3(-0.8f,-1.5f,0.4f);
			transform.Find("smk").gameObject.SetActive(true);
			break;
		case 6:
			this.transform.localEulerAngles = new Vector3(0f,60f,0f);
			this.transform.localScale= new Vector3(1f,1f,1f);
			transform.Find("sdw").localPosition= new Vector3(-0.8f,-1.5f,0.4f);
			break;
		case 7:
			this.transform.localEulerAngles = new Vector3(0f,45f,0f);
			this.transform.localScale= new Vector3(1f,1f,-1f);
			transform.Find("sdw").localPosition= new Vector3(-0.4f,-1.5f,1f);
			break;
		case 8:
			this.transform.localEulerAngles = new Vector3(0f,0f,0f);
			this.transform.localScale= new Vector3(1f,1f,1f);
			transform.Find("sdw").localPosition= new Vector3(0f,-1.5f,1f);
			break;
		case 9:
			this.transform.localEulerAngles = new Vector3(0f,0f,0f);
			this.transform.localScale= new Vector3(1f,1f,1f);
			transform.Find("sdw").localPosition= new Vector3(-0.8f,-1.5f,0f);
			transform.Find("smk").gameObject.SetActive(true);
			break;
		case 10:
			this.transform.localEulerAngles = new Vector3(0f,60f,0f);
			this.transform.localScale= new Vector3(1f,1f,-1f);
			transform.Find("sdw").localPosition= new Vector3(-0.8f,-1.5f,0.8f);
			break;
		case 11:
			this.transform.localEulerAngles = new Vector3(0f,180f,0f);
			this.transform.localScale= new Vector3(1f,1f,1f);
			transform.Find("sdw").localPosition= new Vector3(1f,-1.5f,0.4f);
			break;
		}
	}
}
