/// <summary>
/// Destroys its own object as soon as anything tagged "Truck" enters its trigger.
/// </summary>
[System.Serializable]
public class RemoveCross : UnityEngine.MonoBehaviour
{
	
	public void OnTriggerEnter(UnityEngine.Collider other)
	{
		if(other.gameObject.tag == "Truck")
		{
			UnityEngine.Object.Destroy(gameObject);
		}
	}
	
}
