/// <summary>
/// Reacts to trigger contacts with the car through static CarControl flags. A "Hit" contact takes
/// 30 health, unless the car is attacking or invulnerable; once health is 10 or less, it sets the
/// crash flag for this object's side. A "Car" contact while attacking awards or removes points
/// through the static extraPoints and quitPoints flags, which health reads and clears. The crash
/// sound plays at most once per instance, guarded by audioOnce.
/// </summary>
[System.Serializable]
public class Manotazo : UnityEngine.MonoBehaviour
{
	
	public bool hasAnimation;
	public bool leftSide;
	public bool addPoints;
	public bool noPoints;
	public static bool extraPoints;
	public static bool quitPoints;
	public UnityEngine.GameObject bonus;
	public UnityEngine.GameObject bonusMinus;
	private UnityEngine.GameObject Bonus;
	public UnityEngine.AudioClip CrashSound;
	private bool audioOnce;
	
	public void Start()
	{
		if(hasAnimation)
		{
			animation.Play("idle");
		}
	}
	
	/// <summary>
	/// Returning IEnumerator lets Unity run this trigger handler as a coroutine, so the attack
	/// branch can wait before scoring.
	/// </summary>
	public System.Collections.IEnumerator OnTriggerEnter(UnityEngine.Collider other)
	{
		if(other.gameObject.tag == "Hit" && !CarControl.attack && !CarControl.invulnerable)
		{
			// Three unguarded hits from full health go 100 → 70 → 40 → 10, and the third one meets
			// the crash threshold of 10 or less.
			health.healthLeft -= 30;
			if(!(health.healthLeft > 10) && leftSide)
			{
				CarControl.CrashLeft = true;
			}
			if(!(health.healthLeft > 10) && !leftSide)
			{
				CarControl.CrashRight = true;
			}
			if(hasAnimation)
			{
				animation.Play("Activate");
			}
			if(!audioOnce)
			{
				audioOnce = true;
				audio.volume = 0.5f;
				audio.clip = CrashSound;
				audio.Play();
			}
		}
		// With the invulnerability ability on, a car contact only animates and plays sound, with
		// no health loss.
		if(other.gameObject.tag == "Car" && CarControl.invulAbility)
		{
			if(hasAnimation)
			{
				animation.Play("Activate");
			}
			if(!audioOnce)
			{
				audioOnce = true;
				audio.volume = 0.5f;
				audio.clip = CrashSound;
				audio.Play();
			}
		}
		if(other.gameObject.tag == "Car" && CarControl.attack)
		{
			yield return new UnityEngine.WaitForSeconds(0.01f);
			// Points are given at most once per instance because noPoints latches after the first
			// attacking contact; addPoints chooses between the bonus and bonusMinus effect, and
			// each effect is destroyed after 2 s.
			if(addPoints && !noPoints)
			{
				noPoints = true;
				extraPoints = true;
				Bonus = (UnityEngine.GameObject)Instantiate(bonus,transform.position, transform.rotation);
				UnityEngine.Object.Destroy(Bonus,2);
			}
			if(!addPoints && !noPoints)
			{
				noPoints = true;
				quitPoints = true;
				Bonus = (UnityEngine.GameObject)Instantiate(bonusMinus,transform.position, transform.rotation);
				UnityEngine.Object.Destroy(Bonus,2);
			}
			if(hasAnimation)
			{
				animation.Play("Splash");
			}
			if(!audioOnce)
			{
				audioOnce = true;
				audio.volume = 0.5f;
				audio.clip = CrashSound;
				audio.Play();
			}
		}
	}
	
	/// <summary>
	/// While an attacking car stays inside, the splash replays after a 0.1 s wait; a Truck contact
	/// removes this object.
	/// </summary>
	public System.Collections.IEnumerator OnTriggerStay(UnityEngine.Collider other)
	{
		if(other.gameObject.tag == "Car" && CarControl.attack)
		{
			yield return new UnityEngine.WaitForSeconds(0.1f);
			if(hasAnimation)
			{
				animation.Play("Splash");
			}
			if(!audioOnce)
			{
				audioOnce = true;
				audio.volume = 0.5f;
				audio.clip = CrashSound;
				audio.Play();
			}
		}
		if(other.gameObject.tag == "Truck")
		{
			UnityEngine.Object.Destroy(gameObject);
		}
	}
	
}
