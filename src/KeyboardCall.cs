/// <summary>
/// Opens the on-screen keyboard on start and polls it each frame; once input is done, the text is
/// stored under the PlayerPrefs key PlayerName, RaceAgain.puttingName is cleared and the object
/// destroys itself.
/// </summary>
[System.Serializable]
public class KeyboardCall : UnityEngine.MonoBehaviour
{
	
	private UnityEngine.iPhoneKeyboard keyboard;
	public string iPhoneText = string.Empty;
	
	public void Start()
	{
		keyboard = UnityEngine.iPhoneKeyboard.Open(iPhoneText,UnityEngine.iPhoneKeyboardType.Default);
	}
	
	public void Update()
	{
		if(keyboard != null && keyboard.done)
		{
			UnityEngine.PlayerPrefs.SetString("PlayerName",keyboard.text);
			RaceAgain.puttingName = false;
			keyboard.active = false;
			print("User input is: " + iPhoneText);
			UnityEngine.Object.Destroy(gameObject,0.1f);
		}
		if(keyboard != null)iPhoneText = keyboard.text;
		
	}
	
}
