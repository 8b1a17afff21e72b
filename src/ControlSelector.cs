using UnityEngine;

[System.Serializable]
public class ControlSelector : MonoBehaviour {
	
	public GameObject acceleHit;
	public GameObject vButtonsSwipe;
	public GameObject vButtonsHit;
	private int controls; //Selected control scheme.
	
	public  void  Start (){
		// An unset key reads as 0, so 0 is stored as 1 for later runs, but this run still sees 0
		// and spawns nothing, the same as scheme 1.
		controls = PlayerPrefs.GetInt("controls"); //Steering Controls. Accelerometer/ virtual buttons swipe / virtual buttons hit

		if(controls == 0) //If no int stored
			PlayerPrefs.SetInt("controls", 1); //Set to 1.

		// Schemes 1 and 0 instantiate nothing here, so only 2, 3 and 4 bring their own control
		// object.
		if(controls == 2)
			Instantiate(vButtonsSwipe, new Vector3(0, 0, 0), this.transform.rotation); //Instantiate controls

		if(controls == 3)
			Instantiate(acceleHit, new Vector3(0, 0, 0), this.transform.rotation); //Instantiate controls

		if(controls == 4)
			Instantiate(vButtonsHit, new Vector3(0, 0, 0), this.transform.rotation); //Instantiate controls
			
	}
	 
	#region Script


    public virtual void Main() {}

    #endregion
}
