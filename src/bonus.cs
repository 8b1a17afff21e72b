/// <summary>
/// Pickup triggers that react to a "Hit" contact, with the enabled flags choosing the effect.
/// repair restores health, or grants extra points near full health. springs and parachoques each
/// switch CarControl to one ability and clear the other. info and end set and clear
/// CarControl.mountain. The repair, springs and parachoques cases play AbilitySound once through
/// audioOnce and then remove the object, while info and end leave it in place.
/// </summary>
[System.Serializable]
public class bonus : UnityEngine.MonoBehaviour
{
	
	public UnityEngine.GameObject gu;
	private UnityEngine.GameObject Bonus;
	public bool repair;
	public bool springs;
	public bool parachoques;
	public UnityEngine.GameObject abilityInfo;
	public bool info;
	public bool end;
	public UnityEngine.AudioClip AbilitySound;
	private bool audioOnce;
	
	public System.Collections.IEnumerator OnTriggerEnter(UnityEngine.Collider other)
	{
		if(repair && other.gameObject.tag == "Hit")
		{
			// The pickup is hidden and stops taking hits at once but is destroyed only after 2.5 s,
			// which leaves time for the sound.
			renderer.enabled = false;
			collider.enabled = false;
			if(!audioOnce)
			{
				audioOnce = true;
				audio.volume = 0.5f;
				audio.clip = AbilitySound;
				audio.Play();
			}
			// At 70 or below, 30 health is restored, so 40 becomes 70 and 70 becomes 100; above
			// 70, the pickup instead sets Manotazo.extraPoints, which health turns into 10 points.
			if(!(health.healthLeft > 70))
			{
				health.healthLeft += 30;
				// The info object spawns at the world origin, not at the pickup, and is destroyed
				// after 2 s.
				Bonus = (UnityEngine.GameObject)Instantiate(abilityInfo,new UnityEngine.Vector3(0,0,0),UnityEngine.Quaternion.identity);
				UnityEngine.Object.Destroy(Bonus,2);
			}
			else
			{
				Manotazo.extraPoints = true;
				if(!audioOnce)
				{
					audioOnce = true;
					audio.volume = 0.5f;
					audio.clip = AbilitySound;
					audio.Play();
					yield return new UnityEngine.WaitForSeconds(2.5f);
					audioOnce = false;
				}
				Bonus = (UnityEngine.GameObject)Instantiate(gu,transform.position,UnityEngine.Quaternion.identity);
				UnityEngine.Object.Destroy(Bonus,2);
			}
			UnityEngine.Object.Destroy(gameObject, 2.5f);
		}
		if(springs && other.gameObject.tag == "Hit")
		{
			Bonus = (UnityEngine.GameObject)Instantiate(abilityInfo,new UnityEngine.Vector3(0,0,0),UnityEngine.Quaternion.identity);
			renderer.enabled = false;
			CarControl.invulAbility = false;
			CarControl.superJump = true;
			if(!audioOnce)
			{
				audioOnce = true;
				audio.volume = 0.5f;
				audio.clip = AbilitySound;
				audio.Play();
				// The destroy call runs only after this wait, so the object disappears about 5 s
				// after contact: 2.5 s here plus the 2.5 s destroy delay.
				yield return new UnityEngine.WaitForSeconds(2.5f);
				audioOnce = false;
			}
			UnityEngine.Object.Destroy(gameObject, 2.5f);
		}
		if(parachoques && other.gameObject.tag == "Hit" )
		{
			Bonus = (UnityEngine.GameObject)Instantiate(abilityInfo,new UnityEngine.Vector3(0,0,0),UnityEngine.Quaternion.identity);
			renderer.enabled = false;
			CarControl.superJump = false;
			CarControl.invulAbility = true;
			if(!audioOnce)
			{
				audioOnce = true;
				audio.volume = 0.5f;
				audio.clip = AbilitySound;
				audio.Play();
				yield return new UnityEngine.WaitForSeconds(2.5f);
				audioOnce = false;
			}
			UnityEngine.Object.Destroy(gameObject, 2.5f);
		}
		if(info && other.gameObject.tag == "Hit")
		{
			// Each Hit contact here spawns abilityInfo and sets CarControl.mountain again, with no
			// sound or removal.
			Bonus = (UnityEngine.GameObject)Instantiate(abilityInfo,new UnityEngine.Vector3(0,0,0),UnityEngine.Quaternion.identity);
			CarControl.mountain = true;
		}
		if(end && other.gameObject.tag == "Hit")
		{
			TriggerHouse.mountainHere = false;
			CarControl.mountain = false;
		}
	}
	
}
