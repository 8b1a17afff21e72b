/// <summary>
/// Tracks health and a score that follows moveTown's travel toward negative x. The score shows on
/// three rotating digit wheels, and health shows through animations. Physics steps consume shared
/// flags set elsewhere: crash flags freeze the counter and store the score, Manotazo's point flags
/// adjust it by 10, and the static restart flag resets everything.
/// </summary>
[System.Serializable]
public class health : UnityEngine.MonoBehaviour
{
	
	public static bool restart;
	public UnityEngine.GameObject unidad;
	public UnityEngine.GameObject decenas;
	public UnityEngine.GameObject centenas;
	public UnityEngine.GameObject moveTown;
	public static int score;
	/// <summary>
	/// Other scripts change health only in steps of 30, so from 100 it moves through 70, 40 and 10,
	/// the exact values LifeStatus checks.
	/// </summary>
	public static float healthLeft = 100;
	private int counterDecens = 10;
	private int counterCentens = 100;
	private bool solo;
	private bool stop;
	public UnityEngine.Transform inicialUnidad;
	private float scoreExtras;
	public float timer = 1.5f;
	public float alpha = 0.1f;
	public float alphaD = 0.1f;
	private int scorePlus;
	
	public void Awake()
	{
		useGUILayout = false;
	}
	
	public void Start()
	{
		alphaD = alpha;
		scorePlus = 0;
		stop = false;
		healthLeft = 100;
	}
	
	public void Update()
	{
		if(!stop)
		{
			RotateCounter();
		}
		scoreExtras = moveTown.transform.position.x - scorePlus;
	}
	
	public void FixedUpdate()
	{
		if(CarControl.CrashLeft || CarControl.CrashRight || CarControl.mountainFall)
		{
			FullHealth();
		}
		if(Manotazo.extraPoints)
		{
			Extra();
		}
		if(Manotazo.quitPoints)
		{
			QuitPoints();
		}
		LifeStatus();
		if(restart)
		{
			StartCoroutine(Restart());
		}
	}
	
	public void Extra()
	{
		// A 36-degree turn moves a digit wheel by one of ten faces; alpha, scorePlus and
		// counterDecens all rise by 10 together, so RotateCounter does not turn the tens wheel a
		// second time.
		decenas.transform.Rotate(UnityEngine.Vector3.right,-36);
		alpha += 10;
		scorePlus += 10;
		counterDecens += 10;
		Manotazo.extraPoints=false;
	}
	
	public void QuitPoints()
	{
		decenas.transform.Rotate(UnityEngine.Vector3.right,36);
		// Below a score of 10 nothing is subtracted, so this path cannot push the score negative.
		if(score >= 10)
		{
			alpha -= 10;
			scorePlus -= 10;
			counterDecens -= 10;
		}
		Manotazo.quitPoints=false;
	}
	
	public void LifeStatus()
	{
		// Values above 70 play full; 70, 40 and 10 each select their own animation, and any other
		// value leaves the current one playing.
		if(!(healthLeft<71))
		{
			animation.Play("full");
		}
		if(healthLeft == 70)
		{
			animation.Play("tres");
		}
		if(healthLeft == 40)
		{
			animation.Play("dos");
		}
		if(healthLeft == 10)
		{
			animation.Play("uno");
		}
	}
	
	public void RotateCounter()
	{
		// alpha grows by alphaD while moveTown's x minus scorePlus is at most -alpha; with x at -5
		// and scorePlus 0, alpha climbs 0.1 per frame from 0.1 until it passes 5, about 50 frames.
		if(!(scoreExtras > -alpha))
		{
			alpha+= alphaD;
			// Ten 0.1 steps make one score point and turn the units wheel 35.5 degrees, close to
			// one 36-degree face.
			unidad.transform.Rotate(UnityEngine.Vector3.right,-3.55f);
			score = (int)alpha;
		}
		if(score >= counterDecens)
		{
			decenas.transform.Rotate(UnityEngine.Vector3.right,-36);
			counterDecens += 10;
		}
		if(score >= counterCentens)
		{
			centenas.transform.Rotate(UnityEngine.Vector3.right,-36);
			counterCentens += 100;
		}
	}
	
	/// <summary>
	/// This runs on every physics step while a crash flag stays set, rewriting the same score and
	/// wheel rotations until Restart clears the flags.
	/// </summary>
	public void FullHealth()
	{
		stop = true;
		UnityEngine.PlayerPrefs.SetInt("score",(score*10));
		unidad.transform.rotation = inicialUnidad.transform.rotation;
		decenas.transform.rotation = inicialUnidad.transform.rotation;
		centenas.transform.rotation = inicialUnidad.transform.rotation;
	}
	
	/// <summary>
	/// Acts only after FullHealth has set stop. restart stays true through the 0.2 s wait, so
	/// FixedUpdate starts further copies, but they find stop already false and do nothing.
	/// </summary>
	public System.Collections.IEnumerator Restart()
	{
		if(stop)
		{
			animation.Play("full");
			CarControl.CrashLeft = false;
			CarControl.CrashRight = false;
			CarControl.mountainFall = false;
			TriggerHouse.mountainHere = false;
			alpha = 0.1f;
			alphaD = 0.1f;
			scorePlus = 0;
			score = 0;
			counterDecens = 10;
			counterCentens = 100;
			healthLeft = 100;
			unidad.transform.rotation = inicialUnidad.transform.rotation;
			decenas.transform.rotation = inicialUnidad.transform.rotation;
			centenas.transform.rotation = inicialUnidad.transform.rotation;
			solo = false;
			stop = false;
			yield return new UnityEngine.WaitForSeconds(0.2f);
			restart = false;
		}
	}
	
}
