/*
 * Moves this object toward negative x each frame at HouseSpeed while CarControl.isControllable is
 * set, and HouseSpeed grows each physics step up to maxSpeed. Any crash flag stops it, and
 * health.restart then returns it to x = 0 at the start speed; the static fast flag is raised once
 * the speed exceeds 1.42.
 */
using UnityEngine;

[System.Serializable]
public class MoveTown : MonoBehaviour {
	
	public float HouseSpeed = 0.8f;
	public float maxSpeed = 2.2f;
	
	public float interval = 0.007f;
	
	private bool stop;
	private float alphaD;
	
	public static bool fast;
	
	public virtual void Start (){
		alphaD = HouseSpeed;
	}
	
	public  void  Update (){
		
		if(!stop && CarControl.isControllable){
		
			Vector3 pos = transform.position;
			pos.x = this.transform.position.x - HouseSpeed * Time.deltaTime;
			transform.position = pos;
					
		}

	}
	
	public  void  FixedUpdate (){
		
		// Growth is per second, so at 0.007 going from 0.8 to 2.2 takes about 200 s.
		if(HouseSpeed <= maxSpeed && !stop)
			HouseSpeed = HouseSpeed + interval * Time.deltaTime;
			
		if(HouseSpeed > 1.42f)
		fast = true;	
		
		if(CarControl .CrashLeft  ||  CarControl .CrashRight  || CarControl.mountainFall) //If crashed...
		if(!stop)
			Die(); //stop moving
		
		if(health .restart)
			Restart();
	
	}
	
	public virtual void  Die (){
		
		stop = true;
		HouseSpeed = 0;
			
	}
	
	public virtual void  Restart (){
	
		if(stop){
			
			Vector3 pos = transform.position;
			pos.x = 0;
			transform.position = pos;
			
			HouseSpeed = alphaD;
			
			fast = false;
			
			stop = false;
		}
		
	}
	
	#region Script


    public virtual void Main() {}

    #endregion
}
