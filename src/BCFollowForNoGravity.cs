/*
 * Eases this object's local position toward a stored offset. Each Move call sets a distance and
 * picks the active axis, which pauses the other axis. Each Update then moves 1/16 of what remains
 * until less than 2 is left.
 */
using UnityEngine;

public class BCFollowForNoGravity : MonoBehaviour {


	private float crxpos;
	private float crypos;
	private float hordistance;
	private float verdistance;
	private float lastdisx;
	private float lastdisy;
	private int touchid;
	
	// Update is called once per frame
	void Update () {

		if(touchid==1 && Mathf.Abs (hordistance)>2){
			// Example: a distance of 32 moves 2 units and leaves 30. Horizontal x moves only while
			// it is inside -32..32; vertical has no bound.
			float whanhoff=hordistance/16;
			hordistance=hordistance-whanhoff;
			if(hordistance>0){
				if(transform.localPosition.x<32 ){
					transform.localPosition+=new Vector3(whanhoff,0,0);
				}
			}else{
				if(transform.localPosition.x > -32){
					transform.localPosition+=new Vector3(whanhoff,0,0); 
				}
			}
			
			if( Mathf.Abs (hordistance) < 2){
				hordistance=0;
			}
		}
		
		if(touchid==2 && Mathf.Abs (verdistance)>2){
			float whanhoff=verdistance/16;
			verdistance=verdistance-whanhoff;
			if(verdistance>0){
				transform.localPosition-=new Vector3(0,whanhoff,0);
			}else{
				transform.localPosition-=new Vector3(0,whanhoff,0);
			}
			if( Mathf.Abs (verdistance) < 2){
				verdistance=0;
			}
		}
	
	}
	public void HorizontalMoves(float distax){
		
		hordistance=distax;
		touchid=1;
	}
	public void VerticalMoves(float distay){
		// The offset is four times the change since the last position. A small change whose
		// absolute value exceeds Screen.width/24 (integer division) repeats the last offset.
		if(Mathf.Abs (crypos - distay)>1 ){
			verdistance=(crypos-distay)*4;
			crypos=distay;
			lastdisy=verdistance;
			touchid=2;
		}else{
			if(Mathf.Abs (distay) >Screen.width/24){
				verdistance=lastdisy;
				touchid=2;
			}
		}
	}
}
