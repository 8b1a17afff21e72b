/*
 * Drops one obstacle prefab at this spawner each time carrier has moved another alphaD units left,
 * outside the mountain section. Update spawns through Generate when noObstacle is clear, re-arms
 * by raising the alpha threshold, reads the next sequence value through TakeArray and maps it to a
 * prefab in RandomT. Clones are parented to carrier and destroyed after 8 s. A crash flag stops
 * spawning until health.restart runs Restart.
 */
using UnityEngine;

[System.Serializable]
public class Obstacles : MonoBehaviour {
	
	public GameObject House01;
	public GameObject House02;
	public GameObject House03;
	public GameObject House04;
	public GameObject House05;
	public GameObject House06;
	public GameObject House07;
	public GameObject House08;
	public GameObject House09;
	public GameObject House10;
	public GameObject House11;
	public GameObject House12;
	public GameObject House13;
	public GameObject House14;
	public GameObject House15;
	private GameObject iHouse01;
	private GameObject house;
	private bool stop;
	private int random  =  8 ;
	private bool noObstacle;
	private bool obstacle;
	public float alpha  =  1 ;
	private float alphaD;
	public Transform carrier;
	public int[] arraySeq;
	public int[] BridgeSeq;
	private  int  i  =  1 ;
	
	public  void  Start (){
		
		alphaD = alpha;
		house = House01;
		i = 0;
	}
	
	public  void  Update (){
		
		
		if(!noObstacle && !stop && !TriggerHouse.mountainHere  ) //If no obstacle 
			Generate();//Generate obstacle 
			
			
		// Example with alphaD 1: a spawn at the start, the next once carrier x < -1, then alpha
		// becomes 2 and the next comes at x < -2. Clearing obstacle also lets RandomT choose
		// again.
		if(carrier .position.x <  -alpha ){  
			alpha =  alpha + alphaD ;
			noObstacle = false;
			obstacle = false;
		}
		
		TakeArray();
		
		// RandomT runs only until a value from 1 to 15 has chosen a prefab, and that choice holds
		// until the next re-arm clears obstacle.
		if(!obstacle)
		RandomT();
		
	
	}
	
	public  void  FixedUpdate (){
		
		if(CarControl .CrashLeft  ||  CarControl .CrashRight  || CarControl.mountainFall) //If collided with virtual barrier...
			stop = true;
			
		if(health .restart)
			Restart();
	
	}
	
	public virtual void  RandomT (){
		
		
		if(random == 1){
		house = House01;
		obstacle = true;
		}
		
		if(random == 2){
		house = House02;
		obstacle = true;
		}
		
		if(random == 3){
		house = House03;
		obstacle = true;
		}
		
		if(random == 4){
		house = House04;
		obstacle = true;
		}
		
		if(random == 5){
		house = House05;
		obstacle = true;
		}
		
		if(random == 6){
		house = House06;
		obstacle = true;
		}
		
		if(random == 7){
		house = House07;
		obstacle = true;
		}
		
		if(random == 8){
		house = House08;
		obstacle = true;
		}
		
		if(random == 9){
		house = House09;
		obstacle = true;
		}
		
		if(random == 10){
		house = House10;
		obstacle = true;
		}
		
		if(random == 11){
		house = House11;
		obstacle = true;
		}
		
		if(random == 12){
		house = House12;
		obstacle = true;
		}
		
		if(random == 13){
		house = House13;
		obstacle = true;
		}
		
		if(random == 14){
		house = House14;
		obstacle = true;
		}
		
		if(random == 15){
		house = House15;
		obstacle = true;
		}
	}
	public virtual void  Generate (){
		
		if(!stop){
			
			i = i+1;
			
			noObstacle = true;
			
  			// Setting noObstacle before spawning keeps Update from spawning again until carrier
  			// passes the next threshold.
  			iHouse01 = Instantiate (house, transform.position, transform.rotation) as GameObject ;
			
			iHouse01.transform.parent = carrier.transform; //Set correct parent for every assets
			
			iHouse01.transform.position = this.transform.position; //Relative position curvy
			
			Destroy (iHouse01, 8); 
			}
  			
	}
	
	/// <summary>
	/// While TriggerHouse.bridgeHere is set, values come from BridgeSeq instead of arraySeq. Both
	/// share index i, and at or past the end of the active array i wraps to 1.
	/// </summary>
	public virtual void  TakeArray (){
		
		if(!TriggerHouse.bridgeHere){
		
			if(i <= arraySeq.Length-1)
			
			random = arraySeq[i];
			
			if(i >= arraySeq.Length)
			i = 1;
			
		}else{
			
			if(i <= BridgeSeq.Length-1)
			
			random = BridgeSeq[i];
			
			if(i >= BridgeSeq.Length)
			i = 1;
		}
		
		
		
	}
	
	public virtual void  Crash (){
		
		stop = true;
		
	}
	
	/// <summary>
	/// stop gates this, so it acts once after a crash: the threshold returns to alphaD, the
	/// sequence resumes at index 1 and a new prefab choice is allowed.
	/// </summary>
	public virtual void  Restart (){
		if(stop){
				alpha = alphaD;
					
				stop = false;
				
				i = 1;
				
				obstacle = false;
					
		}
	
	}
	
	#region Script


    public virtual void Main() {}

    #endregion
}
