/*
 * Lays road pieces at this spawner each time carrier moves another 2.5 units left, outside the
 * mountain section, using two prefabs in turn. FixedUpdate flips the choice each step, and Update
 * spawns when noHouse is clear and raises the threshold. Each clone is parented to carrier and
 * destroyed after 12 s. A crash stops spawning until health.restart calls Restart.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class road : MonoBehaviour {
	
	public GameObject House01;
	public GameObject House02;
	private GameObject iHouse01;
	private GameObject house;
	private bool stop;
	private int random;
	private bool noHouse;
	private float alpha  =  2.5f ;
	public Transform carrier;
	
	public  void  Start (){
		
		house = House01;

	}
	
	public  void  Update (){
		
		if(!noHouse && !TriggerHouse.mountainHere  ) //If no road piece 
			StartCoroutine(Generate());//Generate road 
			
		
		// Example: the first piece comes at the start, the next once carrier x < -2.5, then at x <
		// -5, and so on.
		if(carrier .position.x <  -alpha ){
			alpha = alpha + 2.5f;
			noHouse = false;
		}
		
	}
	
	public virtual IEnumerator Generate (){
		
		if(!stop){
			
			noHouse = true;
			
			// house is read after this wait, so the prefab used is whichever FixedUpdate selected
			// last.
			yield return new WaitForSeconds(0.1f);
			
  			iHouse01 = Instantiate (house, transform.position, transform.rotation) as GameObject ;
			
			iHouse01.transform.parent = carrier.transform; //Set correct parent for every assets
			
			iHouse01.transform.position = this.transform.position; //Relative position curvy
			
			Destroy (iHouse01, 12); 
			}
  			
	}
	
	public  void  FixedUpdate (){
		
		if(CarControl .CrashLeft  ||  CarControl .CrashRight  || CarControl.mountainFall) //If collided with virtual barrier...
			this.Crash();
			
		if(health .restart)
			Restart();
			
		RandomT();
	}
	
	public virtual void  RandomT (){
		
		// random cycles 1, then 2 and back to 0. Since it flips every physics step, the prefab
		// used depends on the step in which Generate's wait ends.
		random = random + 1;
		
		if(random == 1)
		house = House01;
		
		if(random == 2){
		house = House02;
		random = 0;
		}
	}
	
	public virtual void  Crash (){
		
		noHouse = true;
		
		stop = true;
		
	}
	
	public virtual void  Restart (){
		if(stop){
				alpha = 2.5f;
					
				stop = false;
				
				noHouse = false;
				
				// Setting 1 makes the next FixedUpdate raise it to 2 and pick House02.
				random = 1;
					
		}
	
	}
	
	#region Script


    public virtual void Main() {}

    #endregion
}
