/// <summary>
/// A touch button, parented to the main camera, that turns touches on its own collider into the
/// static CarControl inputs. Flags choose the role: jump sets hShare to 1 and crouch sets it to -1
/// (only under control schemes 3 and 4). leftMove sets vShare to -1, the plain button sets it to 1,
/// and hand sets CarControl.hand while swapping textures. A release over the button zeroes what it
/// set, and a screen with no touches resets every shared input.
/// </summary>
[System.Serializable]
public class VControls : UnityEngine.MonoBehaviour
{
	
	public bool leftMove;
	public bool jump;
	public bool crouch;
	public bool hand;
	private bool paca;
	private UnityEngine.Camera cam;
	private bool swipe = true;
	private UnityEngine.GameObject myCamera;
	private bool underwater;
	public UnityEngine.LayerMask mask = -1;
	public UnityEngine.Texture handNormal;
	public UnityEngine.Texture handPush;
	public bool renderSi;
	
	public void Start()
	{
		myCamera = UnityEngine.GameObject.FindWithTag("MainCamera");
		// Parenting to the camera keeps the button fixed in view as the camera moves.
		transform.parent = myCamera.transform;
		 cam = (UnityEngine.Camera)myCamera.GetComponent(typeof(UnityEngine.Camera));
		if(!hand)
		{
			renderer.enabled = false;
		}
		if(renderSi)
		{
			renderer.enabled = true;
		}
		paca = false;
		// Controls values 3 and 4 turn swipe off, which is what lets jump and crouch buttons write
		// hShare; any other value, including an unset key read as 0, keeps swipe on.
		if(UnityEngine.PlayerPrefs.GetInt("controls") == 3 || UnityEngine.PlayerPrefs.GetInt("controls") == 4)
		{
			swipe = false;
		}
		else
		{
			swipe = true;
		}
	}
	
	public void Update()
	{
		 foreach (UnityEngine.Touch touch in UnityEngine.Input.touches) {
			// While the in-game menu is open, touches are ignored here, but the no-touch reset
			// below still runs.
			if(!CamFade.ingameMenu)
			{
				UnityEngine.Ray screenRay = cam.ScreenPointToRay(new UnityEngine.Vector3(touch.position.x,touch.position.y,0));
				UnityEngine.RaycastHit hit ;
				if (touch.phase == UnityEngine.TouchPhase.Began) {
					// The ray from the touch point must hit this object's own collider within 100
					// units on the mask layers, so each button responds only to touches over
					// itself.
					if (UnityEngine.Physics.Raycast(screenRay,out hit,100,mask.value) && hit.collider.gameObject == gameObject) {
						if(jump && !swipe && !hand)CarControl.hShare = 1;
						if(crouch && !jump && !swipe && !hand)CarControl.hShare = -1;
						if(leftMove && !jump && !crouch && !hand)
						{
							CarControl.vShare = -1;
							// paca records that this button set vShare, so a release clears only a
							// value this button started.
							paca = true;
						}
						if(!leftMove && !jump && !crouch && !hand)
						{
							CarControl.vShare = 1;
							paca = true;
						}
						if(hand)
						{
							CarControl.hand = true;
							renderer.material.mainTexture = handPush;
						}
					}
				}
				if(touch.phase == UnityEngine.TouchPhase.Ended)
				{
					if (UnityEngine.Physics.Raycast(screenRay,out hit,100,mask.value) && hit.collider.gameObject == gameObject) {
						if(jump && !swipe && !hand)CarControl.hShare = 0;
						if(crouch && !swipe && !hand)CarControl.hShare = 0;
						if(leftMove && !jump && !crouch && paca && !hand)
						{
							CarControl.vShare = 0;
							paca = false;
						}
						if(!leftMove && !jump && !crouch && paca && !hand)
						{
							CarControl.vShare = 0;
							paca = false;
						}
						if(hand)
						{
							CarControl.hand = false;
							renderer.material.mainTexture = handNormal;
						}
					 }
				}
			}
		}
		// With no touches at all, every shared input returns to 0 or false; this also clears
		// inputs whose release happened off the button, which the Ended branch does not reset.
		if(UnityEngine.Input.touchCount <= 0)
		{
			CarControl.vShare = 0;
			CarControl.hShare = 0;
			CarControl.hand = false;
			if(hand)renderer.material.mainTexture = handNormal;
		}
	}
	
}
