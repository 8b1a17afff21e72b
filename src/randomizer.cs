/*
 * Publishes nums[TriggerHouse.addSeq] each physics step as the static numis, which TriggerHouse
 * reads to pick mountain pieces.
 */
using UnityEngine;

[System.Serializable]
public class randomizer : MonoBehaviour {
	
	public static int numis;
	
	public int[] nums;
	
	public  void  FixedUpdate (){
		numis = nums[TriggerHouse.addSeq];
	}
	
	#region Script


    public virtual void Main() {}

    #endregion
}
