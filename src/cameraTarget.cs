/// <summary>
/// Moves its object along its local right axis at CamSpeed units per second while holding it a set
/// height above the ground. Each frame, a ray cast down from rayPosition along a smoothed ground
/// normal measures the gap, and a small vertical step keeps that gap between 0.45 and 0.53. After a
/// 2.5 s settling period driven by ActivateSafe, the rotation's z component also follows the ground
/// normal. Die restores the start position and rotation after 1.5 s and reopens the settling
/// period.
/// </summary>
[System.Serializable]
public class cameraTarget : UnityEngine.MonoBehaviour
{
	
	public float CamSpeed = 3;
	public UnityEngine.Transform rayPosition;
	public UnityEngine.LayerMask mask = -1;
	public UnityEngine.AudioClip music;
	public float vision = 5;
	public float rotationSpeed = 0.2f;
	private UnityEngine.RaycastHit hit;
	private UnityEngine.Vector3 myNormal;
	private float angleVariation;
	private float verticalSpeed;
	private UnityEngine.Vector3 origPos;
	private bool two;
	private bool safetyControl;
	private UnityEngine.Transform player1;
	
	public void Start()
	{
		player1 = UnityEngine.GameObject.FindWithTag("CatCollision").transform;
		myNormal = rayPosition.transform.up;
		origPos = transform.position;
		audio.loop = true;
		audio.clip = music;
		audio.Play();
	}
	
	public void Update()
	{
		UnityEngine.Ray ray = new UnityEngine.Ray(rayPosition.position,-myNormal);
		if(UnityEngine.Physics.Raycast(ray,out hit, 10, mask.value))
		{
			// Lerp by rotationSpeed times the fixed step (0.2 × 0.02 = 0.004 with Unity's default
			// step) moves the normal only slightly toward the hit normal each frame, which smooths
			// slope changes.
			myNormal = UnityEngine.Vector3.Lerp(myNormal,hit.normal,rotationSpeed*UnityEngine.Time.fixedDeltaTime);
		}
		UnityEngine.Quaternion groundRotation = UnityEngine.Quaternion.FromToRotation(UnityEngine.Vector3.up, myNormal);
		if(safetyControl)
		{
			UnityEngine.Quaternion rotation = transform.rotation;
			// Only the quaternion's raw z component is copied, not a full rotation about z.
			rotation.z = groundRotation.z;
			transform.rotation = rotation;
		}
		// A gap of 0.53 or more steps down by 0.03, one of 0.45 or less steps up by 0.02, and
		// anything between leaves the height alone.
		if(!(hit.distance < 0.53f))
		{
			verticalSpeed = 0.03f;
		}
		else
		{
			if(!(hit.distance > 0.45f))
			{
				verticalSpeed = -0.02f;
			}
			else
			{
				verticalSpeed = 0;
			}
		}
		// A coroutine starts every frame; until two is set, each one snaps y to 0.59 and clears
		// the local z rotation, then waits 2.5 s before enabling ground-following rotation.
		StartCoroutine(ActivateSafe());
		transform.Translate(-UnityEngine.Vector3.up * verticalSpeed);
		// The vertical step is per frame and not scaled by time, while forward travel is.
		transform.Translate(UnityEngine.Vector3.right * CamSpeed * UnityEngine.Time.deltaTime);
	}
	
	public System.Collections.IEnumerator ActivateSafe()
	{
		if(!two)
		{
			UnityEngine.Vector3 position = transform.position;
			position.y = 0.59f;
			transform.position = position;
			UnityEngine.Quaternion localRotation = transform.localRotation;
			localRotation.z = 0;
			transform.localRotation = localRotation;
			yield return new UnityEngine.WaitForSeconds(2.5f);
			two = true;
			safetyControl = true;
		}
	}
	
	public System.Collections.IEnumerator Die()
	{
		yield return new UnityEngine.WaitForSeconds(1.5f);
		two = false;
		transform.position = origPos;
		transform.rotation = UnityEngine.Quaternion.identity;
	}
	
	/// <summary>
	/// In the editor, draws the vision radius as a cyan wire sphere while the object is selected.
	/// </summary>
	public void OnDrawGizmosSelected()
	{
		UnityEngine.Gizmos.color = new UnityEngine.Color(0,1,1);
		UnityEngine.Gizmos.DrawWireSphere (transform.position, vision);
	}
	
}
