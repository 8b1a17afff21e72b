/*
 * Spawns obstacles when a DecoCreator collider enters this trigger, but only while
 * TriggerHouse.mountainHere is set. Each spawn clones the prefab last chosen by RandomT at the
 * trigger's position, parents it to carrier and destroys it after 10 s. FixedUpdate feeds RandomT
 * through TakeArray, which reads arraySeq at index i. created blocks further spawns until
 * RandomT's short wait ends.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class MountainsObstacles : MonoBehaviour {
	
	public GameObject obst1;
	public GameObject obst2;
	public GameObject obst3;
	public GameObject obst4;
	public GameObject obst5;
	public GameObject obst6;
	private GameObject iHouse01;
	private GameObject house;
	private bool onlyOne = false;
	private int random;
	private  bool created  =  false ;
	public Transform carrier;
	public int[] arraySeq;
	private  int  i ;
	private bool obstacle;
			
	public  void  OnTriggerEnter ( Collider  other  ){
		
		if( other .gameObject.tag == "DecoCreator" &&  ! created &&TriggerHouse.mountainHere){
			
			StartCoroutine(RandomT());
			
			created  =  true ;
			
			i = i+1;
			
			iHouse01 = Instantiate (house, other.transform.position, other.transform.rotation) as GameObject ;
			
			iHouse01.transform.parent = carrier;
			
			Destroy (iHouse01, 10);
		}
	}
	
	public  void  Update (){
		
		
		// Update keeps starting RandomT until a value from 1 to 6 has set obstacle; onlyOne makes
		// any overlapping start return at once.
		if(!obstacle)
			StartCoroutine(RandomT());
			
	}
	
	public  void  FixedUpdate (){
		
		TakeArray();
		
		if(CarControl .CrashLeft  ||  CarControl .CrashRight  || CarControl.mountainFall) //If collided with virtual barrier...
			new Crash();
		
		if(health .restart)
			Restart();	
	}
	
	public virtual IEnumerator RandomT (){
		
		if(!onlyOne){
		
		onlyOne = true;

		
		
		// Values outside 1..6 leave house and obstacle as they were.
		if(random == 1){
		house = obst1;
		obstacle = true;
		}
		
		if(random == 2){
		house = obst2;
		obstacle = true;
		}
		
		if(random == 3){
		house = obst3;
		obstacle = true;
		}
		
		if(random == 4){
		house = obst4;
		obstacle = true;
		}
		
		if(random == 5){
		house = obst5;
		obstacle = true;
		}
		
		if(random == 6){
		house = obst6;
		obstacle = true;
		}
		
		yield return new WaitForSeconds(0.02f);

		onlyOne = false;
		created = false;

		}
	}
	
	public virtual void Restart (){
		i = 0;
		created = false;
		obstacle = false;
	}
	
	public virtual void TakeArray (){
		
		
		// i rises by one per spawn, and at i == arraySeq.Length it wraps to 1, so arraySeq[0] is
		// read only at the start or after Restart sets i to 0.
		if(i <= arraySeq.Length-1)
			
			random = arraySeq[i];
		
		
		
		if(i >= arraySeq.Length)
			i = 1;
			
	
	}
	
	
	#region Script


    public virtual void Main() {}

    #endregion
}
