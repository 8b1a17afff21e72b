/// <summary>
/// Spins the object about its local z axis at 600 degrees per second, or -600 when reverse is set,
/// on each physics step.
/// </summary>
[System.Serializable]
public class WheelTurn : UnityEngine.MonoBehaviour
{
	
	public bool reverse;
	
	public void FixedUpdate()
	{
		if(!reverse)
		{
			transform.Rotate(UnityEngine.Vector3.forward * 600 * UnityEngine.Time.deltaTime);
		}
		else
		{
			transform.Rotate(UnityEngine.Vector3.forward * (-600) * UnityEngine.Time.deltaTime);
		}
	}
	
}
