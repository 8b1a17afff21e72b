/*
 * Chooses and spawns roadside scenery each time a DecoCreator collider enters this trigger, and
 * runs a section state machine shared through static flags. gardenGap counts spawns: at
 * gardenNumber a garden piece is due, and at gardenNumber + 15 a bridge run starts. Once carrier
 * has moved past -mountainNumber, the mountain section begins, and its pieces follow
 * randomizer.numis. RandomT picks the next prefab after each spawn and reopens spawning 0.01 s
 * later, and a crash resets the counters and thresholds to their start values.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class TriggerHouse : MonoBehaviour {
	
	public GameObject startGeo;
	public GameObject CrossRoad;
	public GameObject CrossRoad1;
	public GameObject House01;
	public GameObject House02;
	public GameObject House03;
	public GameObject House04;
	public GameObject bridgeStart;
	public GameObject bridge;
	public GameObject bridge1;
	public GameObject bridgeEnd;
	public GameObject garden;
	public GameObject mountainStart;
	public GameObject mountainClose;
	public GameObject mountainMed;
	public GameObject mountainFar;
	public GameObject mountainEnd;
	
	/// <summary>
	/// gardenNumber is both the spawn count for the garden piece and, plus 15, the count for the
	/// bridge start. It grows by 35 after each bridge end or mountain end.
	/// </summary>
	public int gardenNumber = 22;
	public int mountainNumber = 800;
	/// <summary>
	/// Holds the starting gardenNumber, and Crash restores gardenNumber from it.
	/// </summary>
	private int bridgeNumberD;
	private int mountainNumberD;
	
	private int gardenGap;
	
	
	public Transform carrier;
	
	private GameObject iHouse01;
	private GameObject house;
	private bool stop;
	private  bool created  =  false ;
	private bool onlyOne = false;
	private int random;
	
	public static bool bridgeHere;
	private bool gardenHere;
	public static bool mountainHere;
	
	private int startBridge = 1;
	
	/// <summary>
	/// While this is true, RandomT draws only 3..6, so no crossroad prefab can follow. StartTimer
	/// clears it after 5 s and CrossTimer after 6 s.
	/// </summary>
	private bool crossRoad = true;
	
	public static int addSeq;
	
	
	public  void  Start (){
		
		bridgeNumberD = gardenNumber;
		mountainNumberD = mountainNumber;
		
		house = House01;
		
		crossRoad = true;

		startBridge = 0;
		
		gardenGap = 0;
		
		bridgeHere = false;
		
		gardenHere = false;
		
		mountainHere = false;
		
		onlyOne = false;
		
		addSeq = 0;
		
		StartCoroutine(StartTimer());
		
	}
	
	public  IEnumerator StartTimer (){
		
		yield return new WaitForSeconds (5);
		
		crossRoad = false;
	}
	
	public  void  OnTriggerEnter ( Collider  other  ){
		
		if( other .gameObject.tag == "DecoCreator" &&  ! created ){
			
			
			StartCoroutine(RandomT());
			
			
			gardenGap = gardenGap + 1;
			
			created  =  true ;
			
			iHouse01 = Instantiate (house, other.transform.position, other.transform.rotation) as GameObject ;
			
			// In the mountain section, clones are moved to z = -1.53 and y = 0.005 before they are
			// parented.
			if(mountainHere ){
				Vector3 pos = iHouse01.transform.position;
				pos.z = -1.53f;
				iHouse01.transform.position = pos;
				pos = iHouse01.transform.position;
				pos.y = 0.005f;
				iHouse01.transform.position = pos;
			}
			
			iHouse01.transform.parent = carrier;
			
			Destroy (iHouse01, 10);
		}
	}
	
	
	public  void  FixedUpdate (){
		
		// These are equality checks on a count that rises by one, so each fires at one value. For
		// example, with gardenNumber 22 the garden is flagged at the 22nd spawn and the bridge at
		// the 37th.
		if(gardenGap == gardenNumber+15)
			bridgeHere = true;
		
		if(gardenGap == gardenNumber)
			gardenHere = true;
		
		// For example, with mountainNumber 800 the section starts once carrier x <= -800. The
		// !mountainHere check makes it fire once per section, and mountainNumber grows by 65 at
		// the mountain end.
		if(carrier .position.x <=  0-mountainNumber && !mountainHere){
		
			bridgeHere = false;
			gardenHere = false;
			mountainHere = true;		
		}
		
	
	}
	
	public  void  Update (){
		
		if(CarControl .CrashLeft  ||  CarControl .CrashRight  || CarControl.mountainFall) //If collided with virtual barrier...
			StartCoroutine(Crash());	
	}
	
	public  IEnumerator CrossTimer (){
		
		yield return new WaitForSeconds (6);
		
		crossRoad = false;
	}
	
	public virtual IEnumerator RandomT (){
		
		if(! onlyOne){
		
		onlyOne = true;
		
		// Random.Range with ints excludes the upper bound, so values are 0..6, or 3..6 during a
		// crossroad cooldown. A 0 keeps the previous house.
		if(!crossRoad)
			random = Random.Range(0, 7);
		else
			random = Random.Range(3, 7);
			
		
		if(!bridgeHere && !gardenHere && !mountainHere){
		if(random == 1 && !crossRoad){
			crossRoad = true;
			house = CrossRoad;
			StartCoroutine(CrossTimer());
			}
			
		if(random == 2 && !crossRoad){
			crossRoad = true;
			house = CrossRoad1;
			StartCoroutine(CrossTimer());
			}
			
		if(random == 3)
			house = House01;
		
		if(random == 4)
			house = House02;
		
		if(random == 5)
			house = House03;
			
		if(random == 6)
			house = House04;
			
		}
		
		
		//BRIDGE
		
		if(bridgeHere){
		
			// Bridge pieces follow startBridge: 0 or 1 places bridgeStart and sets it to 2, while
			// 2..10 place nine middle pieces picked by random. At 11 it places bridgeEnd, clears
			// bridgeHere and moves the garden count 35 later. The end check comes first, so one
			// call places only one piece.
			if(startBridge >= 11 && bridgeHere){
			house = bridgeEnd;
			bridgeHere = false;
			gardenNumber = gardenNumber + 35;
			startBridge = 1;
			}
		
			if(startBridge >= 2 && startBridge <=10){
				if(random <= 3){
				house = bridge;
				startBridge = startBridge + 1;
				}
				if(random >= 4){
				house = bridge1;
				startBridge = startBridge + 1;}
				
			}
			
			if(startBridge <= 1 && bridgeHere){
			house = bridgeStart;
			startBridge = 2;
			}
				
		}
		
		//END BRIDGE 
		
		//Garden 
		
		
		if(gardenHere){
		house = garden;
		gardenHere = false;
		}
		
		//End garden 
		
		
		//Derivation
		
		
		if(mountainHere ){
			// randomizer.numis is nums[addSeq], so raising addSeq steps through that table. A 4
			// ends the section, clears addSeq and moves both thresholds on.
			if(randomizer.numis == 0){
				house = mountainStart;
				addSeq = addSeq +1;
			}	
			if(randomizer.numis == 1){
				house = mountainClose;
				addSeq = addSeq +1;
			}
			if(randomizer.numis == 2){
				house = mountainMed;
				addSeq = addSeq +1;
			}
			if(randomizer.numis == 3){
				house = mountainFar;
				addSeq = addSeq +1;
			}				
			
			if(randomizer.numis == 4 && mountainHere){
				house = mountainEnd;
				
				mountainHere = false;
				addSeq = 0;
				gardenNumber = gardenNumber + 35;
				mountainNumber = mountainNumber + 65;
			}
		}
		
		//End Derivation
		
		yield return new WaitForSeconds(0.01f);
		
		// Spawning reopens only after the wait, which keeps one trigger event from spawning twice.
		onlyOne = false;
		
		created = false;
				
		}
	}
	
	/// <summary>
	/// Update starts this on every frame that a crash flag is set, so these resets repeat. While
	/// created is true, OnTriggerEnter spawns nothing.
	/// </summary>
	public  IEnumerator Crash (){
		created = true;
		bridgeHere = false;
		gardenHere = false;
		onlyOne = false;
		addSeq = 0;
		gardenNumber = bridgeNumberD;
		mountainNumber = mountainNumberD;
		startBridge = 0;
		gardenGap = 0;
		yield return new WaitForSeconds(0.5f);
		created = false;
	}
	
	
	#region Script


    public virtual void Main() {}

    #endregion
}
