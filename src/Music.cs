/// <summary>
/// Keeps one music source alive across scene loads and applies the MusicOn preference on each
/// physics step. A value of 1 plays the clip at volume 0.8, and 0 restarts it at volume 0. The once
/// and two flags let each state run its setup only when the state changes. Start forces both sound
/// and MusicOn to 1.
/// </summary>
[System.Serializable]
public class Music : UnityEngine.MonoBehaviour
{
	
	private int audioOn;
	private bool once;
	private bool two;
	public UnityEngine.AudioClip gn;
	
	public void Awake()
	{
		UnityEngine.Object.DontDestroyOnLoad(transform.gameObject);
	}
	
	public void Start()
	{
		UnityEngine.PlayerPrefs.SetInt("sound",1);
		UnityEngine.PlayerPrefs.SetInt("MusicOn",1);
	}
	
	public void FixedUpdate()
	{
		if(UnityEngine.PlayerPrefs.GetInt("MusicOn") == 1)
		{
			NormalMusic();
		}
		if(UnityEngine.PlayerPrefs.GetInt("MusicOn") == 0)
		{
			NoMusic();
		}
	}
	
	public void NormalMusic()
	{
		if(!once)
		{
			MainMenu.OnlyOne = true;
			audio.volume = 0.8f;
			audio.clip = gn;
			audio.Play();
			once = true;
			two = false;
		}
	}
	
	public void NoMusic()
	{
		if(!two)
		{
			MainMenu.OnlyOne = true;
			two = true;
			audio.volume = 0;
			audio.clip = gn;
			audio.Play();
			once = false;
		}
	}
	
}
