/// <summary>
/// Keeps a settings toggle in step with stored preferences every frame, with each flag choosing
/// what it mirrors. NoFX moves the object between x 1 and x -85 according to the sound preference.
/// effects and music show or hide the renderer for sound and MusicOn, and hard and normal do the
/// same for hard being 1 or 0. In each hidden state the box collider's center also shifts, so the
/// collider no longer sits where it is while the toggle is shown.
/// </summary>
[System.Serializable]
public class audioOff : UnityEngine.MonoBehaviour
{
	
	private UnityEngine.BoxCollider Collid;
	public bool music;
	public bool NoFX;
	public bool hard;
	public bool effects;
	public bool normal;
	
	public void Start()
	{
		// Update uses Collid, so this lookup in Start must come first.
		Collid = (UnityEngine.BoxCollider)GetComponent(typeof(UnityEngine.BoxCollider));
	}
	
	public void Update()
	{
		if(NoFX)
		{
			if(UnityEngine.PlayerPrefs.GetInt("sound") == 1)
			{
				transform.position = new UnityEngine.Vector3(1,1.5f,-1.5f);
			}
			else
			{
				transform.position = new UnityEngine.Vector3(-85,1.5f,-1.5f);
			}
		}
		if(effects)
		{
			if(UnityEngine.PlayerPrefs.GetInt("sound") == 1)
			{
				renderer.enabled = true;
				Collid.center = new UnityEngine.Vector3(0,0,0);
			}
			else
			{
				renderer.enabled = false;
				Collid.center = new UnityEngine.Vector3(0.42f,-5,0);
			}
		}
		if(music)
		{
			if(UnityEngine.PlayerPrefs.GetInt("MusicOn") == 1)
			{
				renderer.enabled = true;
				Collid.center = new UnityEngine.Vector3(-0.01f,0,0.02f);
			}
			else
			{
				renderer.enabled = false;
				Collid.center = new UnityEngine.Vector3(0.42f,0,0.02f);
			}
		}
		if(hard)
		{
			if(UnityEngine.PlayerPrefs.GetInt("hard") == 1)
			{
				renderer.enabled = true;
				Collid.center = new UnityEngine.Vector3(-0.01f,0,0.02f);
			}
			else
			{
				renderer.enabled = false;
				Collid.center = new UnityEngine.Vector3(0.42f,0,0.02f);
			}
		}
		if(normal)
		{
			if(UnityEngine.PlayerPrefs.GetInt("hard") == 0)
			{
				renderer.enabled = true;
				Collid.center = new UnityEngine.Vector3(-0.01f,0,0.02f);
			}
			else
			{
				renderer.enabled = false;
				Collid.center = new UnityEngine.Vector3(0.42f,0,0.02f);
			}
		}
	}
	
}
