/*
 * Obstacle trigger that turns contacts into CarControl's static flags. A Hit contact requests a
 * crash on the side given by leftSide unless the car is invulnerable, and requests a spin while
 * invulAbility is active. Objects marked fall start a mountain fall on Car contact instead. Any
 * Truck contact destroys this object.
 */
using UnityEngine;

[System.Serializable]
public class Crash : MonoBehaviour
{
	public bool animationEnabled;

	public bool leftSide;

	public bool fall;

	private GameObject paraca;

	public GameObject paracaObj;

	public virtual void Start()
	{
		if (animationEnabled)
		{
			animation.Play("idle");
		}
	}

	public virtual void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.tag == "Hit")
		{
			if (!CarControl.invulnerable && !fall)
			{
				if (animationEnabled)
				{
					animation.Play("Activate");
				}
				if (leftSide)
				{
					CarControl.CrashLeft = true;
				}
				else
				{
					CarControl.CrashRight = true;
				}
			}
			if (CarControl.invulAbility && !fall)
			{
				if (leftSide)
				{
					CarControl.spinLeft = true;
				}
				else
				{
					CarControl.spinRight = true;
				}
			}
		}
		if (other.gameObject.tag == "Car" && fall && !CarControl.mountainFall)
		{
			// A fall is skipped while a side crash is underway. Setting mountainFall stops later
			// contacts from spawning another paraca object.
			if (!CarControl.CrashLeft && !CarControl.CrashRight)
			{
				paraca = (GameObject)Instantiate(paracaObj, other.transform.position, other.transform.rotation);
				CarControl.mountainFall = true;
				Destroy(paraca, 2.4f);
			}
		}
		if (other.gameObject.tag == "Truck")
		{
			Destroy(gameObject);
		}
	}
}
