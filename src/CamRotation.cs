/*
 * Turns the camera slowly while the car can be controlled: every interval seconds it raises the
 * rotation quaternion's z component by 0.001 and moves the camera 0.002 to the left. A crash
 * freezes this through BackToNormal, and health.restart restores the starting rotation and
 * position.
 */
using System;
using UnityEngine;

[Serializable]
public class CamRotation : MonoBehaviour
{
	public float interval;

	private bool Tonce;

	private bool solo;

	public CamRotation()
	{
		interval = 5f;
	}

	public virtual void Awake()
	{
		iPhoneKeyboard.autorotateToPortrait = false;
		iPhoneKeyboard.autorotateToPortraitUpsideDown = false;
		iPhoneKeyboard.autorotateToLandscapeLeft = false;
		iPhoneKeyboard.autorotateToLandscapeRight = false;
		useGUILayout = false;
	}

	public virtual void Update()
	{
		// Update calls More every frame, but Tonce lets only one step through per interval.
		if (!solo && CarControl.isControllable)
		{
			StartCoroutine(More());
		}
	}

	public virtual void FixedUpdate()
	{
		if (health.restart)
		{
			Restart();
		}
		if (CarControl.CrashLeft || CarControl.CrashRight || CarControl.mountainFall)
		{
			BackToNormal();
		}
	}

	public virtual System.Collections.IEnumerator More()
	{
		if (!Tonce)
		{
			// Starting from z of 0, as Restart sets it, this allows about 121 steps (about 605 s
			// at 5 s each). Over those steps the camera moves about 0.242 to the left.
			if (transform.rotation.z <= 0.12f)
			{
				float newZ = transform.rotation.z + 0.001f;
				Quaternion rotation = transform.rotation;
				rotation.z = newZ;
				transform.rotation = rotation;
				float newX = transform.position.x - 0.002f;
				Vector3 position = transform.position;
				position.x = newX;
				transform.position = position;
				Tonce = true;
				yield return new WaitForSeconds(interval);
				Tonce = false;
			}
		}
	}

	public virtual void BackToNormal()
	{
		solo = true;
		// Keeping Tonce set blocks any More call that is waiting. solo also stops Update from
		// calling More until Restart clears both flags.
		Tonce = true;
	}

	public virtual void Restart()
	{
		if (solo)
		{
			Quaternion rotation = transform.rotation;
			rotation.z = 0;
			transform.rotation = rotation;
			transform.position = new Vector3(1.13f, 1.21f, -0.93f);
			Tonce = false;
			solo = false;
		}
	}
}
