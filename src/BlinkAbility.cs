/*
 * Shows a timed ability shield around a carrier object while CarControl's superJump or
 * invulAbility flag is set. Update starts the Blink coroutine, and the solo field stops it from
 * starting again while a run is active. The coroutine creates a tinted cloak, keeps it visible for
 * 10 seconds, flickers it, then clears both flags. AudioAlarm plays the warning sound shortly
 * before the flicker starts.
 */
using System;
using UnityEngine;
using System.Collections;

[Serializable]
public class BlinkAbility : MonoBehaviour
{

	/// <summary>
	/// True for the whole Blink run, so Update does not start a second Blink while the first is
	/// still running.
	/// </summary>
	private bool solo;

	public AudioClip AbilitySound;

	private GameObject jumpParticlesI;

	public GameObject jumpCloak;

	public GameObject carrier;

	public GameObject cloakPosition;

	public Vector3 adjustPos;

	public virtual void Start()
	{
		renderer.enabled = false;
	}

	public virtual void Update()
	{
		if ((CarControl.superJump || CarControl.invulAbility) && !solo)
		{
			StartCoroutine(Blink());
		}
		// A crash only hides this renderer and clears superJump. A Blink that is already running
		// keeps going until it ends.
		if (CarControl.CrashLeft || CarControl.CrashRight || CarControl.mountainFall)
		{
			renderer.enabled = false;
			CarControl.superJump = false;
		}
	}

	public virtual IEnumerator Blink()
	{
		StartCoroutine(AudioAlarm());
		// Set in the same frame that Blink starts, before the first yield, so the next Update
		// already sees solo as true.
		solo = true;
		jumpParticlesI = (GameObject)UnityEngine.Object.Instantiate(jumpCloak, cloakPosition.transform.position + adjustPos, cloakPosition.transform.rotation);
		jumpParticlesI.transform.parent = carrier.transform;
		jumpParticlesI.transform.localScale = new Vector3(1.05f, 1.05f, 1.05f);
		if (CarControl.superJump)
		{
			jumpParticlesI.renderer.material.color = new Color(0.7f, 1, 0.3f, 0.3f);
		}
		// Checked second, so if both flags are set the invulnerability tint replaces the jump
		// tint.
		if (CarControl.invulAbility)
		{
			jumpParticlesI.renderer.material.color = new Color(0.2f, 0, 0.3f, 0.7f);
		}
		renderer.enabled = true;
		// The flicker that follows is four 0.2 s toggles, so one run lasts 10 + 0.8 = 10.8 s.
		yield return new WaitForSeconds(10);
		jumpParticlesI.renderer.enabled = false;
		renderer.enabled = false;
		yield return new WaitForSeconds(0.2f);
		jumpParticlesI.renderer.enabled = true;
		renderer.enabled = true;
		yield return new WaitForSeconds(0.2f);
		jumpParticlesI.renderer.enabled = false;
		renderer.enabled = false;
		yield return new WaitForSeconds(0.2f);
		jumpParticlesI.renderer.enabled = true;
		renderer.enabled = true;
		yield return new WaitForSeconds(0.2f);
		jumpParticlesI.renderer.enabled = false;
		CarControl.superJump = false;
		CarControl.invulAbility = false;
		renderer.enabled = false;
		UnityEngine.Object.Destroy(jumpParticlesI);
		solo = false;
	}

	public virtual IEnumerator AudioAlarm()
	{
		// 9.2 s after Blink starts, which is 0.8 s before the 10 s visible phase ends and the
		// flicker begins.
		yield return new WaitForSeconds(9.2f);
		audio.volume = 0.5f;
		audio.clip = AbilitySound;
		audio.Play();
	}
}
