/*
 * Drives the touch-based main menu scene: taps are raycast against named colliders, which play
 * menu animations, change settings stored in PlayerPrefs, pick the boy or girl driver, show score,
 * credits and control help panels, or load the race. Awake does one-time setup, such as spawning
 * the music object once per run, and Start sizes the camera, reads the stored settings and then
 * clears touchMenu so input is accepted. Update starts checkForButtons whenever a touch is down
 * and touchMenu is clear. That coroutine keeps touchMenu set for its whole run, so touches are
 * handled in timed batches rather than every frame.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class MainMenu : MonoBehaviour
{
    /// <summary>
    /// Static gate shared by Update and checkForButtons: while it is true, new touches start no
    /// button check. It starts true, so nothing is handled until Start clears it.
    /// </summary>
    public static bool touchMenu = true;
    public GameObject loadingTex1;
    private GameObject loadingTexP;
    private bool  solo;
    public GameObject controlsHelp;
    public GameObject Boy;
    public GameObject Girl;
    public GameObject scoreChart;
    private GameObject ScoreChrt;
    /// <summary>
    /// Static so the chosen driver survives scene loads; Start makes sure at least one of kido and
    /// girly is set, and defaults to kido.
    /// </summary>
    public static bool kido;
    public static bool girly;

    private GameObject creditsBox;
    private Transform objecthit;
    /// <summary>
    /// True while the character chooser is open. Update only drives KidSelect's idle animations
    /// while this is false, so the select animations started by the characters button are not
    /// overwritten.
    /// </summary>
    private bool  charselect;
    private int  sound;
    private int  musicOn;
    /// <summary>
    /// Difficulty read from and written to the hard key; taps on the difficulty buttons cycle it 0
    /// to 1 to 2 and back to 0.
    /// </summary>
    private int  hard;


    public virtual void  Awake()
    {
        iPhoneKeyboard.autorotateToPortrait = false;
        iPhoneKeyboard.autorotateToPortraitUpsideDown = false;
        iPhoneKeyboard.autorotateToLandscapeLeft = false;
        iPhoneKeyboard.autorotateToLandscapeRight = false;
        useGUILayout = false;
        animation.Play("idle");

        //first time
        var controlsPrefs = PlayerPrefs.GetInt("controls");
        // A missing key reads as 0, so on first launch the control scheme defaults to 1, the same
        // value the acceleSwipe button stores.
        if (controlsPrefs == 0)
        { PlayerPrefs.SetInt("controls", (int)1); }
        // OnlyOne is static, so the music and tips objects are created only on the first Awake of
        // the run and are not duplicated when the menu scene is loaded again after a race.
        if (!OnlyOne) { OnlyOne = true;
            Instantiate(music, new Vector3(0, 0, 0), Quaternion.identity); 
            // tips is set to 1 by Loading1, so tips appear only once a race has been started;
            // until then difficulty is forced to 1.
            if(PlayerPrefs.GetInt("tips") >= 1){
                Instantiate(tips, new Vector3(-0.32f, 0.4f, -0.63f), Quaternion.identity); 
            }else{
                PlayerPrefs.SetInt("hard", (int)1);
            }
               }
    }

    public GameObject loading;
    public GameObject credits;
    private GameObject loadingTex;

    public GameObject music;
    public GameObject banners;
    public GameObject tips;
    public static bool OnlyOne = false;


    public IEnumerator  Start()
    {
        // Restores normal time in case the previous scene left it paused or slowed.
        Time.timeScale = 1;
        //screen normalize
        if (Screen.height <= 320) { 
            Camera.main.fieldOfView = 31.5f;}
        else if (Screen.height == 480)
        { Camera.main.fieldOfView = 28;}
        else if (Screen.height == 640)
        { Camera.main.fieldOfView = 31;}
        else if (Screen.width >= 1024)
        { Camera.main.fieldOfView = 28;}
        

        // Checked separately, so it overrides the chain above: a 1024 by 768 screen first gets 28
        // from the width test and ends at 32.
        if (Screen.height == 768)
        { Camera.main.fieldOfView = 32;}

        // Everything below runs a tenth of a second later, and touchMenu stays set, so input is
        // ignored for that time.
        yield return  new WaitForSeconds(0.1f);
        //fix time
        if (iPhoneSettings.generation == iPhoneGeneration.iPhone3G){
            //if wheel move toooo quick
            Time.fixedDeltaTime = 0.12f;}else{
                // Other hardware gets a 0.04 s physics step, a third of the 0.12 s step used on
                // the iPhone 3G.
                Time.fixedDeltaTime = 0.04f;}
        // Cached copies of the stored settings; the audio, music and difficulty buttons compare
        // against these before toggling, then write both the cache and PlayerPrefs.
        sound = PlayerPrefs.GetInt("sound");
        musicOn = PlayerPrefs.GetInt("MusicOn");
        hard = PlayerPrefs.GetInt("hard");
        

        touchMenu = false;
        // Both flags are false on the first menu load of a run; the boy is then the default.
        if (kido == false && girly == false)
        { kido = true;
            girly = false;
       }

        charselect = false;
    }


    public void  Update()
    {
        // A touch in any phase starts a check, but touchMenu blocks overlap, so a held finger
        // triggers one check per coroutine cycle of about 0.18 s.
        if (Input.touchCount != 0)
        {
            if (!touchMenu)
            { StartCoroutine(checkForButtons());}
        }


        //CHARACTERS
        if (charselect == false)
        { KidSelect();}
    }

    /// <summary>
    /// Plays car on the selected character and stay on the other. The girly branches run last and
    /// so decide the result; with kido true and girly false, the first pair plays car on the boy
    /// and the last pair plays it again.
    /// </summary>
    public void  KidSelect()
    {
        if (kido == true)
        {
            Boy.animation.Play("car");
            Girl.animation.Play("stay");
        }
        if (kido == false)
        {
            Boy.animation.Play("stay");
            Girl.animation.Play("car");
        }

        if (girly == true)
        {
            Girl.animation.Play("car");
            Boy.animation.Play("stay");
        }
        if (girly == false)
        {
            Girl.animation.Play("stay");
            Boy.animation.Play("car");
        }
    }


    public IEnumerator  checkForButtons()
    {
        // Set first so Update starts no second copy while this one waits.
        touchMenu = true;
        // Touches are read after this delay from Input.touches as they stand then, not as they
        // were when Update saw them.
        yield return  new WaitForSeconds(0.1f);
        foreach (var touch  in Input.touches)
        {
            var ray = Camera.main.ScreenPointToRay(touch.position);
            var hit  = new RaycastHit();
            // Each touch casts a ray of up to 200 units. The name of the collider hit selects the
            // action below; every name test runs, but only one can match.
            if (Physics.Raycast(ray, out hit, 200))
            {
                objecthit = hit.transform as Transform;
                if (hit.transform.name == "exit")
                {
                    Application.Quit();
                }


                if (hit.transform.name == "startR")
                {
                    Loading1();
                }

                //CHARACTERS
                if (hit.transform.name == "characters")
                {
                    animation.Play("characters");
                    StartCoroutine(ButtonSound1());
                    Boy.animation.Play("select");
                    Girl.animation.Play("select");
                    // Stops Update from calling KidSelect, so the select animations keep playing
                    // until a character is picked.
                    charselect = true;
                }
                if (hit.transform.name == "backChar")
                {
                    animation.Play("charactersBk");
                    StartCoroutine(ButtonSound1());
                }
                //SETTINGS
                if (hit.transform.name == "settings")
                {
                    animation.Play("setting");
                    StartCoroutine(ButtonSound1());
                }
                if (hit.transform.name == "backStt")
                {
                    animation.Play("settingBk");
                    StartCoroutine(ButtonSound1());
                }
                //SCORES
                if (hit.transform.name == "scores")
                { animation.Play("scores");
                    StartCoroutine(ButtonSound1());
                    // Waiting here pauses the whole loop, so the chart is spawned 0.14 s after the
                    // tap and any later touches in this batch are handled after that.
                    yield return  new WaitForSeconds(0.14f);

                    ScoreChrt = (GameObject)GameObject.Instantiate(scoreChart, new Vector3(0, 0, 0), transform.rotation);}
                if (hit.transform.name == "backChar01")
                {
                    animation.Play("scoresBk");
                    StartCoroutine(ButtonSound1());
                    GameObject.Destroy(ScoreChrt);
                }

                //Credits
                if (hit.transform.name == "buttons00")
                {
                    StartCoroutine(Credits());
                }

                //Audio Settings
                if (hit.transform.name == "audioOn" && sound == 1)
                {
                    // Each audio and music button acts only from the opposite state, so tapping
                    // audioOn while sound is already 0 does nothing. The click sound plays only
                    // when sound is being turned on.
                    sound = 0;
                    PlayerPrefs.SetInt("sound", (int)0);
                }
                if (hit.transform.name == "audioOff" && sound == 0)
                {
                    sound = 1;
                    StartCoroutine(ButtonSound1());
                    PlayerPrefs.SetInt("sound", (int)1);
                }
                if (hit.transform.name == "musicOn" && musicOn == 1)
                {
                    musicOn = 0;
                    PlayerPrefs.SetInt("MusicOn", (int)0);
                }
                if (hit.transform.name == "musicOff" && musicOn == 0)
                {
                    musicOn = 1;
                    PlayerPrefs.SetInt("MusicOn", (int)1);
                }

                if (hit.transform.name == "easy" && hard == 0)
                {
                    // Difficulty moves one step per tap, and each button works from only one
                    // state: easy when 0 gives 1, normal when 1 gives 2, hard when 2 gives 0. Any
                    // other tap leaves it unchanged.
                    hard = 1;
                    PlayerPrefs.SetInt("hard", (int)1);
                }
                if (hit.transform.name == "normal" && hard == 1)
                {
                    hard = 2;
                    PlayerPrefs.SetInt("hard", (int)2);
                }
                if (hit.transform.name == "hard" && hard == 2)
                {
                    hard = 0;
                    PlayerPrefs.SetInt("hard", (int)0);
                }

                // The four control buttons store a scheme number (1 acceleSwipe, 2 vbuttonsSw, 3
                // acceleTap, 4 vbuttonsTap) and each shows the help panel.
                if (hit.transform.name == "acceleSwipe")
                {
                    //accelerometer
                    PlayerPrefs.SetInt("controls", (int)1);
                    StartCoroutine(ControlsHelp());
                }
                if (hit.transform.name == "acceleTap")
                {
                    PlayerPrefs.SetInt("controls", (int)3);
                    StartCoroutine(ControlsHelp());
                }
                if (hit.transform.name == "vbuttonsSw")
                {
                    PlayerPrefs.SetInt("controls", (int)2);
                    StartCoroutine(ControlsHelp());
                }
                if (hit.transform.name == "vbuttonsTap")
                {
                    PlayerPrefs.SetInt("controls", (int)4);
                    StartCoroutine(ControlsHelp());
                }

                //Characters
                if (hit.transform.name == "kido")
                {
                    // Picking a character sets one flag and clears the other, closes the chooser
                    // and lets Update resume KidSelect.
                    kido = true;
                    girly = false;
                    animation.Play("charactersBk");
                    charselect = false;
                }
                if (hit.transform.name == "girl")
                {
                    girly = true;
                    kido = false;
                    animation.Play("charactersBk");
                    charselect = false;
                }
                //Reset Scores
                if (hit.transform.name == "ResetSc")
                {
                    StartCoroutine(ResetScores());
                }

            }
        }
        // Short cooldown before touches are accepted again, so one tap is not handled twice by the
        // next frame's check.
        yield return  new WaitForSeconds(0.08f);
        touchMenu = false;
    }

    public void  Loading1()
    {
        // The loading overlays are spawned before the load call so they show while the scene
        // changes.
        loadingTexP = (GameObject)GameObject.Instantiate(loadingTex1, new Vector3(0, 1, -2.5f), transform.rotation);
        loadingTex = (GameObject)GameObject.Instantiate(loading, new Vector3(0, 0, -3.5f), transform.rotation);
        // Records that a race has been started, which is what makes Awake show tips on later runs.
        PlayerPrefs.SetInt("tips", 1);
        Application.LoadLevel("TownRace");
    }

    //CLIPS
    public AudioClip ButtonSound;
    /// <summary>
    /// Set while the click sound plays; ButtonSound1 calls in the next second do nothing, so fast
    /// taps give one click.
    /// </summary>
    private  bool audioOnce;

    public IEnumerator  ButtonSound1()
    {
        if (!audioOnce)
        {
            audioOnce = true;
            this.audio.volume = 0.7f;
            this.audio.loop = false;
            this.audio.clip = ButtonSound;
            this.audio.Play();
            yield return  new WaitForSeconds(1f);
            audioOnce = false;
        }
    }

    public IEnumerator  ControlsHelp()
    {
        // solo is shared with Credits. A second request within 0.2 s, or one made while Credits
        // holds the flag, spawns nothing.
        if (!solo)
        {
            creditsBox = (GameObject)GameObject.Instantiate(controlsHelp, transform.position + new Vector3(0, 0, 0.15f), transform.rotation);

            solo = true;
            yield return  new WaitForSeconds(0.2f);
            solo = false;
        }
    }

    public IEnumerator  Credits()
    {
        if (!solo)
        {
            solo = true;
            // Credits hold solo for 0.5 s, longer than the help panel's 0.2 s.
            creditsBox = (GameObject)GameObject.Instantiate(credits, transform.position + new Vector3(0, 0, 0.15f), transform.rotation);
            yield return  new WaitForSeconds(0.5f);
            solo = false;
        }
    }

    public IEnumerator  ResetScores()
    {
        // Zeroes the five stored scores and sets each name slot to two spaces, then rebuilds the
        // chart so it shows the cleared values.
        PlayerPrefs.SetInt("fifth", (int)0);
        PlayerPrefs.SetInt("fourth", (int)0);
        PlayerPrefs.SetInt("third", (int)0);
        PlayerPrefs.SetInt("second", (int)0);
        PlayerPrefs.SetInt("first", (int)0);
        PlayerPrefs.SetString("1stPlayer Name", "  ");
        PlayerPrefs.SetString("2ndPlayer Name", "  ");
        PlayerPrefs.SetString("3rdPlayer Name", "  ");
        PlayerPrefs.SetString("4thPlayer Name", "  ");
        PlayerPrefs.SetString("5thPlayer Name", "  ");
        GameObject.Destroy(ScoreChrt);
        // The wait lets the old chart be destroyed before the new one is created.
        yield return  new WaitForSeconds(0.1f);
        ScoreChrt = (GameObject)GameObject.Instantiate(scoreChart, new Vector3(0, 0, 0), transform.rotation);
    }

	public virtual  void  Main ()
	{
	
	}
}
