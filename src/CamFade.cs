/*
 * Drives the camera's fade overlay and the end-of-race menu. A crash or fall starts EndLevel,
 * which fades out and then, 1.2 s later, spawns the retry buttons and the score and name displays.
 * Setting health.restart makes Restart clear the crash flags, fade back in and remove the menu.
 * The solo field marks an ended race: EndLevel sets it and Restart clears it.
 */
using System;
using UnityEngine;

[Serializable]
public class CamFade : MonoBehaviour
{
	public Texture2D fadeOutTexture;

	public float fadeSpeed;

	public int drawDepth;

	private float alpha;

	private int fadeDir;

	private bool endLevel;

	private bool onlyOne;

	public GameObject yourScore;

	public GameObject yourName;

	public GameObject screenObject;

	public GameObject buttons;

	private GameObject ability;

	private GameObject buttonsGeo;

	private GameObject YourS;

	private GameObject YourN;

	public Transform pointScreen;

	/// <summary>
	/// Static flag that marks the end-of-race menu as open. EndLevel sets it and Restart clears it.
	/// </summary>
	public static bool ingameMenu;

	private bool solo;

	public CamFade()
	{
		fadeSpeed = 0.3f;
		drawDepth = -1000;
		alpha = 1f;
		fadeDir = -1;
	}

	static CamFade()
	{
	}

	public virtual void Start()
	{
		fadeIn();
		// Only a screen exactly 768 pixels high gets a field of view of 39. Other heights keep the
		// camera's own value.
		if (Screen.height == 768)
		{
			camera.fieldOfView = 39;
		}
	}

	public virtual void Update()
	{
		if (CarControl.CrashLeft || CarControl.CrashRight || CarControl.mountainFall)
		{
			// This starts a new coroutine on every frame while a crash flag stays set. The solo
			// check after the 0.1 s wait lets only the first one go on.
			StartCoroutine(EndLevel());
		}
	}

	public virtual void FixedUpdate()
	{
		if (health.restart && solo)
		{
			StartCoroutine(Restart());
		}
	}

	public virtual void fadeIn()
	{
		ability = (GameObject)UnityEngine.Object.Instantiate(screenObject, pointScreen.transform.position, transform.rotation);
		ability.animation.Play("fadeIn");
		// The fade-in overlay removes itself after 1.5 s. The fade-out overlay in fadeOut is kept,
		// so Restart can play it back in.
		UnityEngine.Object.Destroy(ability, 1.5f);
	}

	public virtual void fadeOut()
	{
		ability = (GameObject)UnityEngine.Object.Instantiate(screenObject, pointScreen.transform.position, transform.rotation);
		ability.transform.parent = transform;
		ability.animation.Play("fadeOut");
	}

	public virtual System.Collections.IEnumerator EndLevel()
	{
		yield return new WaitForSeconds(0.1f);
		if (!solo)
		{
			ingameMenu = true;
			solo = true;
			// On a mountain fall the fade waits 1 s longer, so the menu appears at about 2.3 s
			// instead of 1.3 s.
			if (CarControl.mountainFall)
			{
				yield return new WaitForSeconds(1);
				fadeOut();
			}
			else
			{
				fadeOut();
			}
			yield return new WaitForSeconds(1.2f);
			if (!onlyOne && ingameMenu)
			{
				OnlyOne();
			}
		}
	}

	public virtual void OnlyOne()
	{
		onlyOne = true;
		buttonsGeo = (GameObject)UnityEngine.Object.Instantiate(buttons, pointScreen.transform.position, transform.rotation);
		YourS = (GameObject)UnityEngine.Object.Instantiate(yourScore, new Vector3(-0.03f, 0.51f, 0), Quaternion.identity);
		YourN = (GameObject)UnityEngine.Object.Instantiate(yourName, new Vector3(-0.03f, 0.32f, 0), Quaternion.identity);
	}

	public virtual System.Collections.IEnumerator Restart()
	{
		// Cleared at once, so FixedUpdate does not start this coroutine again on the next step
		// while health.restart is still true.
		solo = false;
		CarControl.CrashLeft = false;
		CarControl.CrashRight = false;
		CarControl.mountainFall = false;
		TriggerHouse.mountainHere = false;
		ability.animation.Play("fadeIn");
		ingameMenu = false;
		endLevel = false;
		UnityEngine.Object.Destroy(ability, 1.5f);
		UnityEngine.Object.Destroy(buttonsGeo);
		UnityEngine.Object.Destroy(YourS);
		UnityEngine.Object.Destroy(YourN);
		yield return new WaitForSeconds(1.2f);
		// Reset only after 1.2 s, so OnlyOne cannot spawn a second menu during the fade-in.
		onlyOne = false;
	}
}
