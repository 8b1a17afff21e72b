/*
 * Loads the MainMenu scene when a touch begins over this object's GUI texture.
 */
using UnityEngine;

[System.Serializable]
public class quit : MonoBehaviour {

	private int delay = 0;

	public virtual void Awake (){
	
    useGUILayout = false;
}

public virtual void Start (){
	
}

public  void  Update (){
	// delay starts at 0 and nothing here raises it, so touches are checked every frame.
	if (delay > 0)
		delay = delay - 1;
	
	//Return to the main menu when the button is touched.
	if (delay == 0)
	{
		for (int i = 0; i < Input.touchCount; ++i)
		{
			Touch touch = Input.touches[i];
			if ((touch.phase == TouchPhase.Began) && guiTexture.HitTest(touch.position))
				Application.LoadLevel("MainMenu");
		}
	}
	
}

	#region Script


    public virtual void Main() {}

    #endregion
}
