/*
 * Pause button attached to the main camera. A tap that begins on this object's collider dims the
 * scene, takes control from the car and spawns the pause buttons; after half a second any touch
 * resumes and undoes each of those steps.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class PauseHere : MonoBehaviour
{
    /// <summary>
    /// -1 sets every layer bit, so by default the raycast considers all layers.
    /// </summary>
    public LayerMask mask = -1;
    private Camera cam;
    private GameObject myCamera;
    public GameObject pause1;
    private GameObject buttonsGeo;
    private bool pauseHere;
    private bool once;

    public virtual  void  Start()
    {
        myCamera = GameObject.FindWithTag("MainCamera");
        transform.parent = myCamera.transform;
        cam = myCamera.GetComponent(typeof(Camera)) as Camera;
    }

    public virtual  void  Update()
    {
        if (CamFade.ingameMenu == false)
        {
            foreach (Touch ua in Input.touches)
            {
                var ray = Camera.main.ScreenPointToRay(ua.position);
                var hit  = new RaycastHit();
                if (ua.phase == TouchPhase.Began)
                {
                    if (Physics.Raycast(ray, out hit, 100, mask.value))
                    {

                        if (hit.collider.gameObject == gameObject)
                        { StartCoroutine(ToPause()); }
                    }
                }
            }
        }
        // Checked every frame, so once pauseHere is set any finger on screen resumes; the
        // half-second wait in ToPause keeps the pausing tap from doing so.
        if (Input.touchCount >= 1 && pauseHere == true)
        { Resume(); }
    }

    public virtual  IEnumerator  ToPause()
    {
        // once blocks a second pause from further taps until Resume clears it.
        if (once == false)
        {
            once = true;
            CarControl.isControllable = false;
            RenderSettings.ambientLight = new Color(0.35f, 0.35f, 0.35f);
            buttonsGeo = GameObject.Instantiate(pause1, new Vector3(0, 0, 0), Quaternion.identity) as GameObject;
            yield return  new WaitForSeconds(0.5f);
            pauseHere = true;
        }
    }

    public virtual  void  Resume()
    {
        pauseHere = false;
        Destroy(buttonsGeo);
        RenderSettings.ambientLight = new Color(1, 1, 1);
        CarControl.isControllable = true;
        once = false;
    }

	public virtual  void  Main ()
	{
	
	}
}
