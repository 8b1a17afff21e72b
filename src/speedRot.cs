/// <summary>
/// Turns the object about its local z axis at -interval degrees per second (5 by default) while the
/// rotation's z component stays below 0.3, and restores the start rotation whenever health.restart
/// is set.
/// </summary>
[System.Serializable]
public class speedRot : UnityEngine.MonoBehaviour
{
	
	public float interval = -5;
	private UnityEngine.Quaternion initialRot;
	
	public void Start()
	{
		// The whole starting rotation, which BackToNormal writes straight back.
		initialRot = transform.rotation;
	}
	
	public void Update()
	{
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
		transform.rotation = initialRot;
	}
	
}
