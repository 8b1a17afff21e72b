/*
 * Pickup point. On Start it spawns one of three child objects at abilityPoint, and when the Car
 * enters its trigger it plays the car's DJump animation while the static doubleJump flag is
 * raised. CarControl.Update does not start Controls while doubleJump is true, so steering and jump
 * input pause during the animation.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class DoubleJump : MonoBehaviour
{
	private GameObject car;

	private GameObject ability;

	private int randomNumber;

	public GameObject repair;

	public GameObject springs;

	public GameObject shield;

	public Vector3 abilityPoint =  new Vector3(0, 0, 0);
	
	public float rad =  0.2f;

	public AudioClip JumpSound;

	private bool audioOnce;
	
	public static bool doubleJump;

	public virtual void Start()
	{
		car = GameObject.FindWithTag("Car");
		// Random.Range with int bounds excludes the upper bound, so 1 to 3 can occur. An active
		// superJump or invulAbility forces 1, the repair object. The spawned child is destroyed
		// after 5 seconds.
		if (CarControl.superJump || CarControl.invulAbility)
		{
			randomNumber = 1;
		}
		else
		{
			randomNumber = Random.Range(1, 4);
		}
		if (randomNumber == 1)
		{
			ability = (GameObject)Instantiate(repair, transform.TransformPoint(abilityPoint), Quaternion.identity);
		}
		if (randomNumber == 2)
		{
			ability = (GameObject)Instantiate(springs, transform.TransformPoint(abilityPoint), Quaternion.identity);
		}
		if (randomNumber == 3)
		{
			ability = (GameObject)Instantiate(shield, transform.TransformPoint(abilityPoint), Quaternion.identity);
		}
		ability.transform.parent = transform;
		Destroy(ability, 5);
	}

	public virtual IEnumerator OnTriggerEnter(Collider other)
	{
		if (other.gameObject.tag == "Car")
		{
			doubleJump = true;
			// When fast, the animation runs at 1.2 speed and the flag clears after 0.65 s, and
			// isControllable is also restored. Otherwise the animation starts after 0.2 s and the
			// flag clears 1 s later.
			if (MoveTown.fast)
			{
				car.animation["DJump"].speed = 1.2f;
				car.animation.Play("DJump");
				yield return new WaitForSeconds(0.65f);
				doubleJump = false;
				CarControl.isControllable = true;
			}
			else
			{
				yield return new WaitForSeconds(0.2f);
				car.animation.Play("DJump");
				yield return new WaitForSeconds(1);
				doubleJump = false;
			}
			// The sound plays only after the flag clears. audioOnce blocks replaying it for 1.5 s
			// if the car enters again.
			if (!audioOnce)
			{
				audioOnce = true;
				audio.volume = 0.5f;
				audio.clip = JumpSound;
				audio.Play();
				yield return new WaitForSeconds(1.5f);
				audioOnce = false;
			}
		}
		if (other.gameObject.tag == "Truck")
		{
			Destroy(gameObject);
		}
	}

	public virtual void OnDrawGizmosSelected()
	{
		Gizmos.color = Color.yellow;
		// Draws the spawn point and radius in the editor when this object is selected.
		Gizmos.DrawWireSphere(transform.TransformPoint(abilityPoint), rad);
	}
}
