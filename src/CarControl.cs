/*
 * Drives the player's runner. Touch swipes, device tilt, keyboard axes or the shared vShare and
 * hShare integers fill the private h and v values, and Controls turns v into sideways movement
 * along z and h into a jump or crouch. Static flags, some of them set by other scripts such as
 * Crash, are read in FixedUpdate, which starts the matching coroutine. Each coroutine clears its
 * own flags after a fixed WaitForSeconds, so timing comes from these waits rather than from
 * counters. Restart puts the position and most of the flags back to their starting values.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class CarControl : MonoBehaviour
{
	public static bool attack;
	public static bool hand;
	public static bool CrashLeft;
	
	public static bool CrashRight;
	
	public static bool isControllable = true;
	
	public static bool spinLeft;
	
	public static bool spinRight;
	
	public static bool mountainFall;
	
	public static bool superJump;
	
	public static bool invulnerable;
	
	public static bool invulAbility;
	
	private bool isJumping;
	
	private bool crouch;
	
	public bool OnComputer;
	
	public static int vShare;
	
	public static int hShare;
	
	public static bool sliding;
	
	public static bool mountain;
	
	public float slidingValue =  5f;
	
	public float sideMultySpeed =  0.01f;

	public float maxLeft =  -0.31f;

	public float maxRight =  0.28f;

	public float giroInicio =  -0.45f;

	public float upAccel =  0.15f;

	private int delay;

	private float h;

	private float v;

	private GameObject ability;

	private GameObject abilityParticles;

	private int controls;

	private bool once;

	private bool audioOnce;

	private bool audioCrashOnce;

	public GameObject carBody;

	public GameObject girl;

	public GameObject boy;

	public GameObject springGeo;

	public GameObject parachoques;

	public GameObject particleSplash;

	public AudioClip Boing;

	public AudioClip Punch;

	public AudioClip JumpSound;

	public AudioClip CrouchSound;

	public AudioClip CrashSound;

	public AudioClip RollingSound;

	private float sideSpeed =  0.7f;

	public CarControl()
	{
	}

	public virtual IEnumerator Start()
	{
		if (iPhoneSettings.generation == iPhoneGeneration.iPhone3G)
		{
			Time.fixedDeltaTime = 0.17f;
		}
		else
		{
			Time.fixedDeltaTime = 0.04f;
		}
		// PlayerPrefs "hard" picks the game speed: 1 gives 1.27x, 2 gives 1.62x, and any other
		// value, including a missing key (read as 0), gives normal speed.
		int dificulty = PlayerPrefs.GetInt("hard");
		if (dificulty == 1)
		{
			Time.timeScale = 1.27f;
		}
		else if (dificulty == 2)
		{
			Time.timeScale = 1.62f;
		}
		else
		{
			Time.timeScale = 1;
		}
		mountainFall = false;
		// After a short settle, the current tilt becomes the neutral point for SideMovement. For
		// example, if the device is held at x = -0.45 and upAccel is 0.15, v becomes 1 at x >=
		// -0.30 and -1 at x <= -0.60. Readings at or beyond ±0.9 fall back to -0.8.
		yield return new WaitForSeconds(0.2f);
		if (Input.acceleration.x < 0.9f && Input.acceleration.x > -0.9f)
		{
			giroInicio = Input.acceleration.x;
		}
		else
		{
			giroInicio = -0.8f;
		}
		animation.Play("Run");
		isControllable = true;
		// controls selects the input mode used by SideMovement and the touch loop. Modes 1 and 3
		// read tilt, and modes 2 and 4 read the shared integers.
		controls = PlayerPrefs.GetInt("controls");
		if (MainMenu.kido == false)
		{
			boy.renderer.enabled = false;
		}
		else
		{
			boy.renderer.enabled = true;
		}
		if (MainMenu.girly == false)
		{
			girl.renderer.enabled = false;
		}
		else
		{
			girl.renderer.enabled = true;
		}
		audioOnce = false;
	}

	public virtual void Update()
	{
		if (delay > 0)
		{
			delay--;
		}
		if (delay == 0)
		{
			int i = 0;
			Touch[] touches = Input.touches;
			int count = touches.Length;
			// In modes up to 2, a swipe of at least 27 pixels downward sets h to -1 (crouch) and a
			// swipe of 12 pixels upward sets h to 1 (jump). Lifting the finger sets h back to 0.
			for (; i < count; i++)
			{
				if (touches[i].phase == TouchPhase.Moved && controls <= 2)
				{
					if (touches[i].deltaPosition.y <= -27)
					{
						h = -1;
					}
					if (touches[i].deltaPosition.y >= 12)
					{
						h = 1;
					}
				}
				if (touches[i].phase == TouchPhase.Ended && controls <= 2)
				{
					h = 0;
				}
			}
		}
		if (isControllable && !DoubleJump.doubleJump)
		{
			// StartCoroutine runs Controls at once, up to its first yield. Because SideMovement
			// comes after it here, Controls works on the v and h left by the previous frame.
			// Controls is started every frame, and the isJumping, crouch and attack flags keep a
			// new start from replaying an action that is still underway.
			StartCoroutine_Auto(Controls());
		}
		if (sliding)
		{
			StartCoroutine_Auto(OilSliding());
		}
		if (!OnComputer && isControllable)
		{
			SideMovement();
		}
		// audioOnce stays true while the rolling loop plays. The jump, crouch and attack
		// coroutines clear it, which restarts the loop once the car is back on the ground.
		if (!audioOnce && !isJumping && !crouch && !attack && !CrashLeft && !CrashRight)
		{
			RollingS();
		}
		if (hand)
		{
			StartCoroutine_Auto(Attack());
		}
	}

	public virtual void RollingS()
	{
		audioOnce = true;
		audio.volume = 0.25f;
		audio.loop = true;
		audio.clip = RollingSound;
		audio.Play();
	}

	public virtual void FixedUpdate()
	{
		// The height is pinned every physics step: -0.005 normally, or 0.004 when
		// TriggerHouse.mountainHere is set.
		if (TriggerHouse.mountainHere == false)
		{
			float height = -0.005f;
			Vector3 position = transform.position;
			position.y = height;
			transform.position = position;
		}
		else
		{
			float height = 0.004f;
			Vector3 position = transform.position;
			position.y = height;
			transform.position = position;
		}
		// The sideways bounds along z follow the location. Bridge is checked first, so it wins
		// over mountain when both are set.
		if (TriggerHouse.bridgeHere)
		{
			maxLeft = -0.22f;
			maxRight = 0.23f;
		}
		else if (TriggerHouse.mountainHere)
		{
			maxLeft = -0.8f;
			maxRight = 0.8f;
		}
		else
		{
			maxLeft = -0.34f;
			maxRight = 0.25f;
		}
		SideSpeed();
		if (CrashLeft || CrashRight)
		{
			// Side crashes are ignored while invulnerable is set, which covers both the shield and
			// the super-jump window.
			if (!invulnerable)
			{
				StartCoroutine_Auto(Crash());
			}
		}
		if (mountainFall && isControllable)
		{
			MountainFallCrash();
		}
		if (spinLeft || spinRight)
		{
			StartCoroutine_Auto(Spin());
		}
		if (invulAbility && !once)
		{
			StartCoroutine_Auto(Parachoques());
		}
		if (health.restart)
		{
			Restart();
		}
	}

	public virtual void SideSpeed()
	{
		// x is held at 0 each step, so the runner moves only along z.
		Vector3 position = transform.position;
		position.x = 0;
		transform.position = position;
		if (MoveTown.fast && !TriggerHouse.mountainHere)
		{
			sideSpeed = 1.2f;
		}
		if (!MoveTown.fast && !TriggerHouse.mountainHere)
		{
			sideSpeed = 0.8f;
		}
		// The base speed is reassigned just before this subtraction, so the 0.3 never builds up.
		// For example, fast and crouching gives 1.2 - 0.3 = 0.9. On the mountain, crouching has no
		// effect.
		if (crouch && !TriggerHouse.mountainHere)
		{
			sideSpeed -= 0.3f;
		}
		if (TriggerHouse.mountainHere && MoveTown.fast)
		{
			sideSpeed = 0.9f;
		}
		if (TriggerHouse.mountainHere && !MoveTown.fast)
		{
			sideSpeed = 0.5f;
		}
	}

	public virtual IEnumerator Parachoques()
	{
		// once keeps FixedUpdate from starting a second shield while this one runs. The shield
		// object is removed at 11 s and the flags clear at 12 s.
		once = true;
		invulnerable = true;
		ability = (GameObject)Instantiate(this.parachoques, this.carBody.transform.position, this.transform.rotation);
		ability.transform.parent = carBody.transform;
		Destroy(ability, 11);
		yield return new WaitForSeconds(12);
		invulAbility = false;
		invulnerable = false;
		once = false;
	}

	public virtual IEnumerator OilSliding()
	{
		rigidbody.isKinematic = false;
		// The push scales with v, so with v = 0 the body only goes non-kinematic for the 5
		// seconds.
		rigidbody.AddForce(Vector3.forward * v * slidingValue);
		yield return new WaitForSeconds(5);
		rigidbody.isKinematic = true;
	}

	public virtual IEnumerator Controls()
	{
		if (OnComputer)
		{
			h = Input.GetAxis("Horizontal");
			v = Input.GetAxis("Vertical");
			if (Input.GetButton("Fire3") && !crouch && !isJumping)
			{
				StartCoroutine_Auto(Attack());
			}
		}
		if (v == 0 && !isJumping && !crouch && !attack)
		{
			animation.PlayQueued("Run", QueueMode.CompleteOthers);
		}
		// Unless steering inside the bounds with a 0.03 margin and no action playing, the runner
		// eases back to facing straight ahead.
		if (!(v != 0 && !isJumping && !crouch && !attack && (transform.position.z > this.maxLeft + 0.03f && transform.position.z < this.maxRight - 0.03f)))
		{
			transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.AngleAxis(0, Vector3.up), 0.09f);
		}
		if (v <= -0.1f && transform.position.z >= this.maxLeft)
		{
			if (!crouch && !isJumping && !attack)
			{
				animation.CrossFade("Right", 0.1f, PlayMode.StopSameLayer);
			}
			// Each frame this moves by sideSpeed * sideMultySpeed, for example 0.8 * 0.01 = 0.008.
			// Near the edge, the 45 degree lean eases back to 0.
			float newZ = transform.position.z - sideSpeed * sideMultySpeed;
			Vector3 position = transform.position;
			position.z = newZ;
			transform.position = position;
			if (transform.position.z >= this.maxLeft + 0.03f)
			{
				transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.AngleAxis(45, Vector3.up), 0.04f);
			}
			else
			{
				transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.AngleAxis(0, Vector3.up), 0.09f);
			}
		}
		if (v >= 0.1f && transform.position.z <= this.maxRight)
		{
			if (!crouch && !isJumping && !attack)
			{
				animation.CrossFade("Left", 0.1f, PlayMode.StopSameLayer);
			}
			float newZ = transform.position.z + sideSpeed * sideMultySpeed;
			Vector3 position = transform.position;
			position.z = newZ;
			transform.position = position;
			if (transform.position.z <= this.maxRight - 0.03f)
			{
				transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.AngleAxis(-45, Vector3.up), 0.04f);
			}
			else
			{
				transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.AngleAxis(0, Vector3.up), 0.09f);
			}
		}
		if ((h >= 0.1f || Input.GetButton("Jump")) && !isJumping)
		{
			isJumping = true;
			// audioOnce is cleared just before the check, so the sound branch always runs, and
			// isJumping is released after 0.4 s.
			audioOnce = false;
			if (!superJump)
			{
				animation.Play("Jump", PlayMode.StopSameLayer);
				if (!audioOnce)
				{
					audioOnce = true;
					audio.volume = 0.7f;
					audio.loop = false;
					audio.clip = JumpSound;
					audio.Play();
					yield return new WaitForSeconds(0.4f);
					audioOnce = false;
					isJumping = false;
				}
			}
			else
			{
				animation.CrossFade("SuperJump", 0.1f);
				ability = (GameObject)Instantiate(springGeo, transform.position, transform.rotation);
				ability.transform.parent = transform;
				if (!audioOnce)
				{
					audioOnce = true;
					audio.volume = 0.7f;
					audio.loop = false;
					audio.clip = Boing;
					audio.Play();
					// A super jump holds isJumping for 2.2 s. The spring is removed 0.5 s after
					// the 1.1 s boing wait, and the car stays invulnerable for the second 1.1 s.
					yield return new WaitForSeconds(1.1f);
					audioOnce = false;
				}
				Destroy(ability, 0.5f);
				abilityParticles = (GameObject)Instantiate(particleSplash, transform.position, transform.rotation);
				invulnerable = true;
				yield return new WaitForSeconds(1.1f);
				invulnerable = false;
				isJumping = false;
			}
		}
		if ((h <= -0.1f || Input.GetButton("Fire2")) && !crouch)
		{
			animation.Play("Crouch");
			audio.volume = 0.7f;
			audio.loop = false;
			audio.clip = CrouchSound;
			audio.Play();
			crouch = true;
			// crouch blocks a repeat crouch for 1 second. While crouch is set, SideSpeed slows
			// sideways movement off the mountain.
			yield return new WaitForSeconds(1);
			audioOnce = false;
			crouch = false;
		}
	}

	public virtual IEnumerator Attack()
	{
		// The attack flag keeps a punch from restarting for 1 second. Other scripts may read it,
		// because it is public and static.
		if (isControllable && !attack)
		{
			animation.Play("Attack");
			attack = true;
			audio.volume = 0.7f;
			audio.loop = false;
			audio.clip = Punch;
			audio.Play();
			yield return new WaitForSeconds(1);
			audioOnce = false;
			attack = false;
		}
	}

	public virtual void SideMovement()
	{
		// Mode 1 steers by tilt and jumps by swipe. Mode 3 steers by tilt and jumps by hShare.
		// Modes 2 and 4 take both values from vShare and hShare.
		if (controls == 1 || controls == 3)
		{
			if (Input.acceleration.x >= giroInicio + upAccel)
			{
				v = 1;
			}
			else if (Input.acceleration.x <= giroInicio - upAccel)
			{
				v = -1;
			}
			else
			{
				v = 0;
			}
		}
		if (controls == 2 || controls == 4)
		{
			v = vShare;
			h = hShare;
		}
		if (controls == 3)
		{
			h = hShare;
		}
	}

	public virtual IEnumerator Crash()
	{
		isControllable = false;
		// Each flag plays the opposite-named animation.
		if (CrashLeft)
		{
			animation.Play("CrashRight");
		}
		if (CrashRight)
		{
			animation.Play("CrashLeft");
		}
		if (!audioCrashOnce)
		{
			audioCrashOnce = true;
			audio.volume = 0.9f;
			audio.loop = false;
			audio.clip = CrashSound;
			audio.Play();
			// A crash takes 3.5 s before its flags clear, or 1.5 s if the crash sound is already
			// playing. Restart and DoubleJump are the shown places that set isControllable back to
			// true.
			yield return new WaitForSeconds(2);
			audioCrashOnce = false;
		}
		yield return new WaitForSeconds(1.5f);
		CrashLeft = false;
		CrashRight = false;
		animation.Stop();
	}

	public virtual void MountainFallCrash()
	{
		isControllable = false;
		animation.Play("fall");
	}

	public virtual IEnumerator Spin()
	{
		if (spinLeft)
		{
			animation.Play("spinRight");
		}
		if (spinRight)
		{
			animation.Play("spinLeft");
		}
		// The spin flags are cleared after 0.6 s, so FixedUpdate stops restarting this coroutine.
		yield return new WaitForSeconds(0.6f);
		spinLeft = false;
		spinRight = false;
	}

	public virtual void Restart()
	{
		isControllable = true;
		// Restart returns the runner to the lane centre on normal ground and makes the body
		// kinematic again.
		transform.position = new Vector3(0, -0.005f, 0);
		rigidbody.isKinematic = true;
		sliding = false;
		TriggerHouse.mountainHere = false;
		mountain = false;
		mountainFall = false;
		invulnerable = false;
		superJump = false;
		audioOnce = false;
		animation.Play("Run");
	}
}
