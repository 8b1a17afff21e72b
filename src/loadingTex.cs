/// <summary>
/// Sizes a GUITexture at start. It fills the screen when loading is false; otherwise it is a box
/// 40% of the screen wide and 20% high, starting at 55% of the width with its lower edge 8% above
/// the bottom.
/// </summary>
[System.Serializable]
public class loadingTex : UnityEngine.MonoBehaviour
{
	
	private bool solo;
	private UnityEngine.GUITexture gui;
	public bool loading;
	
	public void Start()
	{
		transform.position = new UnityEngine.Vector3(0, 1 , 20);
		gui = (UnityEngine.GUITexture)GetComponent(typeof(UnityEngine.GUITexture));
		if(!loading)
		{
			gui.pixelInset = new UnityEngine.Rect(0,0-UnityEngine.Screen.height,UnityEngine.Screen.width,UnityEngine.Screen.height);
		}
		else
		{
			gui.pixelInset = new UnityEngine.Rect(UnityEngine.Screen.width*0.55f,(0-UnityEngine.Screen.height)*0.92f,UnityEngine.Screen.width*(0.4f),UnityEngine.Screen.height*(0.2f));
		}
	}
	
}
