/// <summary>
/// Sets a full-screen GUITexture at start and chooses its image from the stored controls value: 1
/// acceleSwipe, 2 vbuttonsSw, 3 acceleTap, 4 vbuttonsTap; any other value keeps the texture already
/// assigned.
/// </summary>
[System.Serializable]
public class loadingControls : UnityEngine.MonoBehaviour
{
	
	private bool solo;
	private UnityEngine.GUITexture gui;
	public UnityEngine.Texture2D acceleSwipe;
	public UnityEngine.Texture2D acceleTap;
	public UnityEngine.Texture2D vbuttonsSw;
	public UnityEngine.Texture2D vbuttonsTap;
	
	public void Start()
	{
		int controls = UnityEngine.PlayerPrefs.GetInt("controls");
		transform.position = new UnityEngine.Vector3( 0, 1 , -1.5f);
		gui = (UnityEngine.GUITexture)GetComponent(typeof(UnityEngine.GUITexture));
		// With viewport y at 1, the top edge, an inset starting at -Screen.height makes the image
		// cover the whole screen.
		gui.pixelInset = new UnityEngine.Rect(0,0-UnityEngine.Screen.height,UnityEngine.Screen.width,UnityEngine.Screen.height);
		if(controls == 1)gui.texture = acceleSwipe;
		if(controls == 3)gui.texture = acceleTap;
		if(controls == 2)gui.texture = vbuttonsSw;
		if(controls == 4)gui.texture = vbuttonsTap;
	}
	
}
