/*
 * Places a street furniture prefab at this spawner each time carrier passes another alphaD units
 * left, except in bridge or mountain sections. Update spawns through Generate, re-arms by raising
 * alpha, maps the current random value to a prefab each frame, and redraws random every 0.3 s
 * through RandomNumber. Clones are parented to carrier, mirrored on z when mirror is set, and
 * destroyed after 12 s. Crash flags stop spawning until health.restart.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class UrbanFurniture : MonoBehaviour {
	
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
	private GameObject iHouse01;
	private GameObject house;
	private bool stop;
	private int random;
	private bool noHouse;
	private bool waitRandom;
	public float alpha  =  1 ;
	public float alphaD  =  1 ;
	public bool mirror;
	public Transform carrier;
	
	public  void  Update (){
		
		
		if(!noHouse && !TriggerHouse.bridgeHere && !TriggerHouse.mountainHere  ) //If no house 
			StartCoroutine(Generate());//Generate furniture 
			
			
		if(carrier .position.x <  -alpha ){  
			alpha =  alpha + alphaD ;
			noHouse = false;
		}
		
		RandomT();
		
		if(!waitRandom)
			StartCoroutine(RandomNumber());
		
	}
	
	public  void  FixedUpdate (){
	
		if(CarControl .CrashLeft  ||  CarControl .CrashRight  || CarControl.mountainFall) //If collided with virtual barrier...
			this.Crash();
			
		if(health .restart)
			Restart();
	
	}
	
	public virtual void  RandomT (){
		
		// random 0 also maps to House01. RandomNumber draws 1..12, so 0 occurs only before the
		// first draw.
		if(random == 0)
		house = House01;
		
		if(random == 1)
		house = House01;
		
		if(random == 2)
		house = House02;
		
		if(random == 3)
		house = House03;
		
		if(random == 4)
		house = House04;
		
		if(random == 5)
		house = House05;
		
		if(random == 6)
		house = House06;
		
		if(random == 7)
		house = House07;
		
		if(random == 8)
		house = House08;
		
		if(random == 9)
		house = House09;
		
		if(random == 10)
		house = House10;
		
		if(random == 11)
		house = House11;
		
		if(random == 12)
		house = House12;
	}
	
	public virtual IEnumerator Generate (){
		
		if(!stop){
			// noHouse is set before the 0.1 s wait, so Update starts no second Generate in the
			// meantime.
			noHouse = true;
			
			yield return new WaitForSeconds(0.1f);
			
  			// house is read after the wait, so it reflects any redraw during those 0.1 s.
  			iHouse01 = Instantiate (house, transform.position, transform.rotation) as GameObject ;
			
			iHouse01.transform.parent = carrier.transform; //Set correct parent for every assets
			
			iHouse01.transform.position = this.transform.position; //Relative position curvy
			
			// Mirroring sets the local z scale to -1 outright, which replaces any z scale the
			// prefab had.
			if(mirror){
				Vector3 scale = iHouse01.transform.localScale;
				scale.z = -1;
				iHouse01.transform.localScale = scale;
			}
			
			Destroy (iHouse01, 12); 
			}
  			
	}
	
	public virtual IEnumerator RandomNumber (){
		
		waitRandom = true;
		random = Random.Range(1, 13);
		yield return new WaitForSeconds(0.3f);
		waitRandom = false;
		
	}
	
	public virtual void  Crash (){
		
		stop = true;
		noHouse = true;
		
	}
	
	public virtual void  Restart (){
		// This acts only after a crash. alpha returns to alphaD and noHouse is cleared, so
		// spawning resumes on the next frame.
		if(stop){
				alpha = alphaD;
					
				stop = false;
				
				noHouse = false;
					
		}
	
	}
	
	#region Script


    public virtual void Main() {}

    #endregion
}
