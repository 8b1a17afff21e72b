/*
 * Handles mouse clicks on menu objects. Each bool set in the Inspector picks an action: load the
 * race or the main menu behind a loading overlay, play a settings animation, or set health.restart
 * so other components reset the race.
 */
using System;
using UnityEngine;

[Serializable]
public class ButtonsComputer : MonoBehaviour
{

	public bool raceAgain;

	public bool mainMenu;

	public bool startRace;

	public bool settingsBt;

	public bool quitSettingsBt;

	public GameObject loadingTex1;

	private GameObject loadingTexP;

	public GameObject MMenu;

	public virtual void OnMouseDown()
	{
		// The flags are checked separately, so an object with several flags set runs every
		// matching action, in this order.
		if (startRace)
		{
			StartR();
		}
		if (raceAgain)
		{
			health.restart = true;
		}
		if (mainMenu)
		{
			MainM();
		}
		if (settingsBt)
		{
			Sttngs();
		}
		if (quitSettingsBt)
		{
			QuitSttngs();
		}
	}

	public virtual void MainM()
	{
		// The loading texture is placed at a fixed spot in front of the camera before LoadLevel
		// replaces the scene.
		loadingTexP = (GameObject)UnityEngine.Object.Instantiate(loadingTex1, new Vector3(0, 1, -2.5f), transform.rotation);
		Application.LoadLevel("MainMenu");
	}

	public virtual void StartR()
	{
		loadingTexP = (GameObject)UnityEngine.Object.Instantiate(loadingTex1, new Vector3(0, 1, -2.5f), transform.rotation);
		Application.LoadLevel("TownRace");
	}

	public virtual void Sttngs()
	{
		MMenu.animation.Play("setting");
	}

	public virtual void QuitSttngs()
	{
		MMenu.animation.Play("settingBk");
	}
}
