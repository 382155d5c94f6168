/*
 * Lays out side pieces along local X in step with the groups HFeadManager places. HFirsts resets
 * the offset dx, draws a five-entry sequence of side types and builds the first batch. ScndGrelly
 * tells the last side of that batch to run PastOfBluely, skips a 656 gap, and builds the next
 * batch from the same sequence. lchd holds the last side of the most recent batch, and PastOfHele
 * forwards to it.
 */
using UnityEngine;

public class HSidesManager : MonoBehaviour
{
	private int[] fids;
	private float dx;
	private Transform lchd;

	public void HFirsts(int cnt){
		dx=0f;

		BCMultiArray();
		int[] arr0=new int[2];
		arr0[0]=0;
		arr0[1]=cnt;
		AlignSide(arr0);
	}

	/// <summary>
	/// lis is a half-open index range into fids; each type clones its template at dx and advances
	/// dx by its width (532, 540 or 516).
	/// </summary>
	private void AlignSide(int[] lis){
		Transform sides;
		Transform side;
		for(int i=lis[0];i<lis[1];i++){
			switch(fids[i]){
			case 0://0/..
				
				sides= transform.Find("side0");
				side= (Transform)Instantiate(sides,new Vector3(0f,0f,0f),Quaternion.identity);
				side.parent = sides.parent;
				side.name = sides.name;
				side.localRotation=sides.localRotation;
				side.localScale = new Vector3(1f,1f,1f);
				
				side.localPosition = new Vector3(dx,0f,0f);
				side.gameObject.isStatic = true;
				side.gameObject.SetActive(true);
				dx = dx + 532f;
				
				// lchd is only set when the batch's last index is built, so an empty range keeps
				// the previous one.
				if(i==(lis[1]-1)){
					lchd=side;
				}
				break;
			case 1:
				sides= transform.Find("side1");
				side= (Transform)Instantiate(sides,new Vector3(0f,0f,0f),Quaternion.identity);
				side.parent = sides.parent;
				side.name = sides.name;
				side.localRotation=sides.localRotation;
				side.localScale = new Vector3(1f,1f,1f);
				
				side.localPosition = new Vector3(dx,0f,0f);
				side.gameObject.isStatic = true;
				side.gameObject.SetActive(true);
				dx = dx + 540f;
				if(i==(lis[1]-1)){
					lchd=side;
				}
				break;
			case 2:
				sides= transform.Find("side2");
				side= (Transform)Instantiate(sides,new Vector3(0f,0f,0f),Quaternion.identity);
				side.parent = sides.parent;
				side.name = sides.name;
				side.localRotation=sides.localRotation;
				side.localScale = new Vector3(1f,1f,1f);
				
				side.localPosition = new Vector3(dx,0f,0f);
				side.gameObject.isStatic = true;
				side.gameObject.SetActive(true);
				dx = dx + 516f;
				if(i==(lis[1]-1)){
					lchd=side;
				}
				break;
			}
		}
	}

	/// <summary>
	/// Stops at the first active child, so only a leading run of inactive children is destroyed.
	/// </summary>
	private void ClearDisable(){
		foreach(Transform tx in this.transform){
			if(!tx.gameObject.activeSelf){
				Destroy(tx.gameObject);
			}else{
				return;
			}
		}
	}

	/// <summary>
	/// Five entries: a permutation of 0 to 2 plus the first two of another, e.g. [1,2,0] and
	/// [0,2,1] give [1,2,0,0,2].
	/// </summary>
	private void BCMultiArray(){
		int[] finals=new int[(5)];
		int[] bc=new int[1];
		for(int i=0;i<finals.Length;i++){
			if(i%3==0){
				bc=BCSetGarray();
			}
			finals[i]=bc[i%3];
		}
		fids=finals;
	}
	
	private int[] BCSetGarray(){
		int[] axis=new int[3];
		for(int i=0;i<axis.Length;i++){
			axis[i]=-1;
		}
		for(int j=0;j<3;j++){
			axis[j]=Random.Range(0,3);
			bool reg=false;
			while(!reg){
				bool beak=false;
				for(int c=0;c<(j );c++){
					if(axis[j]==axis[c]){
						beak=true;
						break;
					}
				}
				if(beak){
					axis[j]=Random.Range(0,3);
				}else{
					break;
				}
			}
		}
		return axis;
	}

	/// <summary>
	/// PastOfBluely goes to the first batch's last side before AlignSide overwrites lchd with the
	/// second batch's last side.
	/// </summary>
	public void ScndGrelly(int[] cnt){
		if(lchd != null){
			lchd.SendMessage("PastOfBluely");
		}

		int[] arr0=new int[2];
		arr0[0]=cnt[0];
		arr0[1]=(cnt[0]+cnt[1]);
		dx += 656f;
		AlignSide(arr0);
	}

	/// <summary>
	/// Destroys only active children; inactive ones are kept, and dx is not reset until the next
	/// HFirsts.
	/// </summary>
	public void ReturnFabric(){
		foreach(Transform tx in this.transform){
			if(tx.gameObject.activeSelf){
				Destroy(tx.gameObject);
			}
		}
	}
	public void PastOfHele(){
		if(lchd != null){
			lchd.SendMessage("PastOfHele");
		}
	}
}
