/*
 * Shows a full-screen help image for the saved control scheme, or a credits image plus a spawned
 * credits object, and blocks car control and the menu while it is up. Start picks the texture,
 * waits 1 second when begining is set or 0.4 seconds otherwise, then lets touches dismiss the
 * screen and starts TimerHelp. A touch runs TMenu; TimerHelp closes the screen after 5 seconds, or
 * 25 for credits. Both clear menuWait and MainMenu.touchMenu before destroying the object. While
 * menuWait holds, Update sets MainMenu.touchMenu again every frame.
 */
using System;
using UnityEngine;

[Serializable]
public class controlsHelp : MonoBehaviour
{

	private bool solo;

	public Texture2D acceleSwipe;

	public Texture2D acceleTap;

	public Texture2D vbuttonsSw;

	public Texture2D vbuttonsTap;

	public Texture2D CreditsIm;

	public bool credits;

	public bool begining;

	public GameObject creditsTexOb;

	private GUITexture gui;

	private int controls;

	private int delay;

	private float transpa;

	private bool wait;

	private bool menuWait;

	private GameObject creditsTex;

	private bool here;

	public controlsHelp()
	{
		menuWait = true;
	}

	public virtual void Awake()
	{
		useGUILayout = false;
	}

	public virtual System.Collections.IEnumerator Start()
	{
		CarControl.isControllable = false;
		MainMenu.touchMenu = true;
		menuWait = true;
		controls = PlayerPrefs.GetInt("controls");
		transform.position = new Vector3((float)0,(float)1,(float)20);
		gui = (GUITexture)GetComponent(typeof(GUITexture));
		// With the transform at y 1, an inset starting at minus the screen height with full width
		// and height covers the whole screen.
		gui.pixelInset = new Rect((float)0,(float)0 - (float)Screen.height,(float)Screen.width,(float)Screen.height);
		if (!credits)
		{
			// Values other than 1 to 4, such as 0 when nothing is saved, leave the texture
			// unchanged.
			if (controls == 1)
			{
				gui.texture = acceleSwipe;
			}
			if (controls == 3)
			{
				gui.texture = acceleTap;
			}
			if (controls == 2)
			{
				gui.texture = vbuttonsSw;
			}
			if (controls == 4)
			{
				gui.texture = vbuttonsTap;
			}
		}
		// here ensures creditsTexOb is spawned only once for this instance.
		if (credits && !here)
		{
			here = true;
			gui.texture = CreditsIm;
			creditsTex = (GameObject)UnityEngine.Object.Instantiate(creditsTexOb,new Vector3((float)0,(float)0,(float)22),transform.rotation);
		}
		if (begining)
		{
			yield return new UnityEngine.WaitForSeconds((float)1);
			wait = true;
			CarControl.isControllable = false;
		}
		else
		{
			yield return new UnityEngine.WaitForSeconds(0.4f);
			wait = true;
		}
		if (!begining)
		{
			gui.guiTexture.color = new Color(0.5f,0.5f,0.5f,(float)1);
		}
		StartCoroutine_Auto(TimerHelp());
	}

	public virtual void Update()
	{
		if (begining)
		{
			// Fades in by 0.01 per frame until alpha passes 0.39, which takes about 40 frames from
			// 0.
			if (!(transpa > 0.39f))
			{
				transpa += 0.01f;
				gui.guiTexture.color = new Color(0.5f,0.5f,0.5f,transpa);
			}
		}
		// wait stays true, so a touch that is held down starts TMenu again on each frame until the
		// object is gone.
		if (Input.touchCount >= 1 && wait)
		{
			StartCoroutine_Auto(TMenu());
		}
		if (menuWait)
		{
			MainMenu.touchMenu = true;
		}
	}

	public virtual System.Collections.IEnumerator TMenu()
	{
		gui.guiTexture.color = new Color(0.5f,0.5f,0.5f,(float)0);
		if (credits)
		{
			UnityEngine.Object.Destroy(creditsTex);
		}
		if (begining)
		{
			menuWait = false;
			CarControl.isControllable = true;
			MainMenu.touchMenu = false;
			UnityEngine.Object.Destroy(gameObject);
		}
		else
		{
			yield return new UnityEngine.WaitForSeconds(0.3f);
			menuWait = false;
			MainMenu.touchMenu = false;
			CarControl.isControllable = true;
			// In this branch the object lingers for one more second before it is destroyed.
			UnityEngine.Object.Destroy(gameObject,(float)1);
		}
	}

	public virtual System.Collections.IEnumerator TimerHelp()
	{
		if (!credits)
		{
			yield return new UnityEngine.WaitForSeconds((float)5);
			menuWait = false;
			MainMenu.touchMenu = false;
			CarControl.isControllable = true;
			UnityEngine.Object.Destroy(gameObject);
		}
		else
		{
			// Credits stay up five times longer than the help image.
			yield return new UnityEngine.WaitForSeconds((float)25);
			menuWait = false;
			MainMenu.touchMenu = false;
			UnityEngine.Object.Destroy(creditsTex);
			UnityEngine.Object.Destroy(gameObject);
		}
	}

	public virtual void Main()
	{
	}
}
