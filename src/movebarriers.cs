/*
 * Sets this barrier's z and y each physics step from the section flags. z depends on the side and
 * on whether the section is bridge, mountain or normal road, and y is lowered only in the mountain
 * section.
 */
using UnityEngine;

[System.Serializable]
public class movebarriers : MonoBehaviour {
	public bool barrierLeft;
	public bool barrierRight;
	
	public  void  FixedUpdate (){
		
		Vector3 pos;
		
		// If bridgeHere and mountainHere were both set, the mountain value is written last and is
		// the one kept.
		if(barrierRight ){
			
			if(TriggerHouse.bridgeHere){
				
				pos = transform.position;
				pos.z = -0.85f;
				transform.position = pos;
			}
			
			if(TriggerHouse.mountainHere){
				
				pos = transform.position;
				pos.z = -1.25f;
				transform.position = pos;
			}
			
			if(!TriggerHouse.bridgeHere && !TriggerHouse.mountainHere ){
				
				pos = transform.position;
				pos.z = -0.93f;
				transform.position = pos;
			}
			
		}
		
		// The left side is not a mirror of the right in the mountain section: 1.65 here against
		// -1.25 there.
		if(barrierLeft ){
			
			if(TriggerHouse.bridgeHere){
				
				pos = transform.position;
				pos.z = 0.85f;
				transform.position = pos;
			}
			
			
			if(TriggerHouse.mountainHere){
				
				pos = transform.position;
				pos.z = 1.65f;
				transform.position = pos;
			}
			
			if(!TriggerHouse.bridgeHere && !TriggerHouse.mountainHere ){
				
				pos = transform.position;
				pos.z = 0.93f;
				transform.position = pos;
			}
			
		}
		
		if(TriggerHouse.mountainHere ){
				
				pos = transform.position;
				pos.y = -0.7f;
				transform.position = pos;
		}else{
			
			pos = transform.position;
			pos.y = 0.02f;
			transform.position = pos;
			
		}

		
	}
	
	#region Script


    public virtual void Main() {}

    #endregion
}
