/*
 * Handles the tips screen's pictures and touches alongside Tips. Each frame, Update shows only the
 * picture that matches the shared Tips.tip, and it starts checkForButtons while a touch is down
 * and no check is pending. checkForButtons raycasts each touch. Ok clears MainMenu.touchMenu and
 * destroys the tips object, Next advances and saves the tip number, and the two image objects open
 * a store page only while their own tip is shown. Start sets MainMenu.touchMenu after 0.3 seconds.
 */
using System;
using UnityEngine;

[Serializable]
public class TipsMain : MonoBehaviour
{

	public GameObject TipsObject;

	public GameObject rocks;

	public GameObject setting;

	public GameObject health;

	public GameObject mountains;

	public GameObject boxes;

	public GameObject truck;

	public GameObject mystic;

	public GameObject van;

	public GameObject picture;

	public GameObject oil;

	public GameObject repair;

	public GameObject superjump;

	public GameObject tree;

	public GameObject hand;

	public GameObject invulnerable;

	public GameObject ratings;

	private bool solo;

	/// <summary>
	/// Set while a button check runs and for 0.4 seconds afterwards, so a held finger triggers one
	/// action per 0.4 seconds rather than one per frame.
	/// </summary>
	private bool touchPause;

	public virtual System.Collections.IEnumerator Start()
	{
		yield return new UnityEngine.WaitForSeconds(0.3f);
		MainMenu.touchMenu = true;
	}

	public virtual void Update()
	{
		if (Input.touchCount != 0 && !touchPause)
		{
			StartCoroutine_Auto(checkForButtons());
		}
		if (Tips.tip == 1)
		{
			rocks.renderer.enabled = true;
		}
		else
		{
			rocks.renderer.enabled = false;
		}
		if (Tips.tip == 2)
		{
			setting.renderer.enabled = true;
		}
		else
		{
			setting.renderer.enabled = false;
		}
		// Besides being shown, the mystic image moves in z and switches its collider between solid
		// and trigger.
		if (Tips.tip == 14)
		{
			mystic.renderer.enabled = true;
			Vector3 mysticPosition = mystic.transform.position;
			mysticPosition.z = -0.271f;
			mystic.transform.position = mysticPosition;
			mystic.collider.isTrigger = false;
		}
		else
		{
			mystic.renderer.enabled = false;
			Vector3 mysticPosition = mystic.transform.position;
			mysticPosition.z = -0.23f;
			mystic.transform.position = mysticPosition;
			mystic.collider.isTrigger = true;
		}
		if (Tips.tip == 4)
		{
			mountains.renderer.enabled = true;
		}
		else
		{
			mountains.renderer.enabled = false;
		}
		if (Tips.tip == 5)
		{
			health.renderer.enabled = true;
		}
		else
		{
			health.renderer.enabled = false;
		}
		if (Tips.tip == 6)
		{
			van.renderer.enabled = true;
		}
		else
		{
			van.renderer.enabled = false;
		}
		if (Tips.tip == 7)
		{
			truck.renderer.enabled = true;
		}
		else
		{
			truck.renderer.enabled = false;
		}
		if (Tips.tip == 8)
		{
			picture.renderer.enabled = true;
		}
		else
		{
			picture.renderer.enabled = false;
		}
		if (Tips.tip == 9)
		{
			oil.renderer.enabled = true;
		}
		else
		{
			oil.renderer.enabled = false;
		}
		if (Tips.tip == 10)
		{
			repair.renderer.enabled = true;
		}
		else
		{
			repair.renderer.enabled = false;
		}
		if (Tips.tip == 11)
		{
			superjump.renderer.enabled = true;
		}
		else
		{
			superjump.renderer.enabled = false;
		}
		if (Tips.tip == 13)
		{
			tree.renderer.enabled = true;
		}
		else
		{
			tree.renderer.enabled = false;
		}
		if (Tips.tip == 12)
		{
			invulnerable.renderer.enabled = true;
		}
		else
		{
			invulnerable.renderer.enabled = false;
		}
		if (Tips.tip == 3)
		{
			hand.renderer.enabled = true;
		}
		else
		{
			hand.renderer.enabled = false;
		}
		// The early return only skips the line that hides the picture.
		if (Tips.tip == 15)
		{
			ratings.renderer.enabled = true;
			return;
		}
		ratings.renderer.enabled = false;
	}

	public virtual System.Collections.IEnumerator checkForButtons()
	{
		touchPause = true;
		int i = 0;
		Touch[] array = Input.touches;
		int arrayLength = array.Length;
		while (i < arrayLength)
		{
			Ray ray = Camera.main.ScreenPointToRay(array[i].position);
			RaycastHit hit = default(RaycastHit);
			if (Physics.Raycast(ray, out hit, (float)200))
			{
				if (hit.transform.name == "Ok")
				{
					MainMenu.touchMenu = false;
					UnityEngine.Object.Destroy(TipsObject);
				}
				// The image taps also check the tip number, because hiding a picture only turns
				// off its renderer.
				if (hit.transform.name == "mystic" && Tips.tip == 14)
				{
					Application.OpenURL("http://itunes.apple.com/us/app/mysticforestlite/id428464912?mt=8");
				}
				if (hit.transform.name == "ratings" && Tips.tip == 15)
				{
					mystic.collider.isTrigger = true;
					Application.OpenURL("http://itunes.apple.com/us/app/acerace/id448877524?mt=8");
				}
				if (hit.transform.name == "Next")
				{
					// Example: tip 15 becomes 16 and is saved as 16. Tips.Update then wraps it to
					// 1, and the next press saves 2.
					if (Tips.tip >= 0 && Tips.tip <= 15)
					{
						checked
						{
							Tips.tip++;
						}
					}
					PlayerPrefs.SetInt("tip",Tips.tip);
				}
			}
			checked
			{
				i++;
			}
		}
		// touchPause is cleared only after this wait.
		yield return new UnityEngine.WaitForSeconds(0.4f);
		touchPause = false;
	}

	public virtual void Main()
	{
	}
}
