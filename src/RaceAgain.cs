/*
 * Runs the end-of-race screen. It shows the score chart, and taps on named colliders return to the
 * main menu, restart the race through the health statics, or open the on-screen keyboard for the
 * player name. Update watches for the keyboard closing, shortens long names, stores the name and
 * sets puttingName. Button checks run as a coroutine guarded by touchMenu, as in the main menu.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class RaceAgain : MonoBehaviour
{
    public GameObject loadingTex1;
    private GameObject loadingTexP;
    public GameObject scoreChart;
    private GameObject ScoreChrt;
    private bool solo = false;
    private  bool touchMenu = true;
    private iPhoneKeyboard keyboard;
    public static bool puttingName;
    private string yourNameIs;
    public bool keyb = false;
    public GameObject loadKeyb;
    private GameObject loadKeyboard;
    /// <summary>
    /// Length a name is cut to when it is longer than seven characters.
    /// </summary>
    public int numberOfCaracters = 5;

    public virtual  void  Start()
    {
        touchMenu = false;
        ScoreChrt = (GameObject)GameObject.Instantiate(scoreChart, new Vector3(0.021f, 0.03f, 0), transform.rotation);
        //gui normalize
        if (Screen.height >= 760)
        {
            // Narrows the panel to 86 percent width on screens at least 760 pixels tall.
            transform.localScale = new Vector3(0.86f, transform.localScale.y, transform.localScale.z);
        }
    }

    public virtual  void  Update()
    {
        if (Input.touchCount != 0)
        {
            if (!touchMenu)
            { StartCoroutine(checkForButtons());}
        }
        // A restart by click (ButtonsComputer) also takes the chart away.
        if (health.restart)
        { Destroy(ScoreChrt);}
        //keyboard
        if (keyb == true && iPhoneKeyboard.visible == false)
        {
            // Runs once the keyboard opened by the yourName button is dismissed. With
            // numberOfCaracters at 5, an eight-letter name is cut to its first five letters, while
            // names of up to seven letters are kept whole.
            GameObject.Destroy(loadKeyboard);
            if (keyboard.text.Length > 7)
            { keyboard.text = keyboard.text.Substring(0, numberOfCaracters);}
            PlayerPrefs.SetString("PlayerName", keyboard.text);
            touchMenu = false;
            keyb = false;
            puttingName = true;
        }
    }

    public IEnumerator  checkForButtons()
    {
        touchMenu = true;
        foreach (Touch touch in Input.touches)
        {
            Ray ray = Camera.main.ScreenPointToRay(touch.position);
            RaycastHit hit = new RaycastHit();
            if (Physics.Raycast(ray, out hit, 200))
            {
                Transform objecthit = hit.transform as Transform;
                if (hit.transform.name == "MainMenu")
                { StartCoroutine(Loading1());}

                //keyboard
                if (hit.transform.name == "yourName" && keyb == false)
                {
                    touchMenu = true;
                    keyb = true;
                    // keyb is set first, which stops another tap from opening a second keyboard
                    // until Update has saved the name.
                    keyboard = iPhoneKeyboard.Open(yourNameIs, iPhoneKeyboardType.Default);
                    loadKeyboard = (GameObject)GameObject.Instantiate(loadKeyb, new Vector3(0.06f, 0.62f, 0), Quaternion.identity);
                }

                if (hit.transform.name == "RaceAgain")
                {
                    Destroy(ScoreChrt);
                    // Zeroes the score and raises health.restart; while that flag stays set,
                    // Update also destroys the chart on each frame.
                    health.score = 0;
                    health.restart = true;
                }
            }
        }
        yield return new WaitForSeconds(0.1f);
        touchMenu = false;
    }

    public virtual  IEnumerator  Loading1()
    {
        // Cleared before the wait, which lets PauseHere accept taps again.
        CamFade.ingameMenu = false;
        yield return new WaitForSeconds(0.2f);
        loadingTexP = (GameObject)GameObject.Instantiate(loadingTex1, new Vector3(0, 1, -2.5f), transform.rotation);
        RaceAgain.puttingName = false;
        Destroy(ScoreChrt);
        health.score = 0;
        Application.LoadLevel(("MainMenu"));
    }

	public virtual  void  Main ()
	{
	
	}
}
