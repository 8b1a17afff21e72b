/*
 * Removes this object 0.6 seconds after CarControl reports a left or right crash.
 */
using UnityEngine;

[System.Serializable]
public class destroyInside : MonoBehaviour {
	
	public  void  FixedUpdate (){
		if(CarControl .CrashLeft  ||  CarControl .CrashRight)	
			Destroy (this.gameObject,0.6f);
	}
	
	#region Script


    public virtual void Main() {}

    #endregion
}
