/// <summary>
/// On a "Hit" contact, this shifts 0.3 left on x and attaches to the hitting object. It then emits
/// particles and sets CarControl.sliding for timer seconds (8 by default). After that it clears
/// both and destroys itself 3 s later. Any crash or mountainFall flag ends emission early.
/// </summary>
[System.Serializable]
public class OilSplash : UnityEngine.MonoBehaviour
{
	
	public float timer = 8;
	
	public System.Collections.IEnumerator OnTriggerEnter(UnityEngine.Collider other)
	{
		if(other.gameObject.tag == "Hit")
		{
			float positionX = transform.position.x - 0.3f;
			UnityEngine.Vector3 position = transform.position;
			position.x = positionX;
			transform.position = position;
			CarControl.sliding = true;
			// Parenting to the hitter makes the splash travel with it while it emits.
			transform.parent = other.transform;
			particleEmitter.emit = true;
			yield return new UnityEngine.WaitForSeconds(timer);
			particleEmitter.emit = false;
			CarControl.sliding = false;
			UnityEngine.Object.Destroy(gameObject,3);
		}
	}
	
	
	public void Update()
	{
		if(CarControl.CrashLeft || CarControl.CrashRight || CarControl.mountainFall)
		{
			particleEmitter.emit = false;
			UnityEngine.Object.Destroy(gameObject,0.5f);

		}
	}
	
}
