[System.Serializable]
public class speedRot : UnityEngine.MonoBehaviour
{
	
	public float interval = -5;
	private float initialRot;
	
	public void Start()
	{
		// This stores the quaternion's z component, not an angle. BackToNormal writes that
		// component straight back.
		initialRot = transform.rotation.z;
	}
	
	public void Update()
	{
		// Turns until quaternion z reaches 0.3, about 35 degrees. The default interval of -5 gives
		// +5 degrees per second.
		if(transform.rotation.z < 0.3f)
		{
			transform.Rotate(UnityEngine.Vector3.forward * -interval* UnityEngine.Time.deltaTime);
		}
		if(health.restart)
		{
			BackToNormal();
		}
	}
	
	public void BackToNormal()
	{
		float rotationZ = initialRot;
		UnityEngine.Quaternion rotation = transform.rotation;
		rotation.z = rotationZ;
		transform.rotation = rotation;
	}
	
}
