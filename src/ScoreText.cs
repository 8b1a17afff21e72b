/*
 * Shows one row of a five-place score table in a GUIText; which row is chosen by whichever pos
 * flag is set. Start picks a font by screen height and starts ReloadScores, which waits half a
 * second and then copies the five scores and names from PlayerPrefs into fields. Update formats
 * the row as name, two spaces and score, and places it at a fraction of the screen height. While
 * RaceAgain.puttingName is true, Update starts another reload on every frame.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class ScoreText : MonoBehaviour
{

	private GUIText gui;

	/// <summary>
	/// Vertical offset as a fraction of screen height; it stays -0.5 unless a pos flag replaces it
	/// in Update.
	/// </summary>
	private float value1;

	private int first;

	private int second;

	private int third;

	private int fourth;

	private int fifth;

	private string OldPlayerName;

	private string OldPlayerName0;

	private string OldPlayerName1;

	private string OldPlayerName2;

	private string OldPlayerName3;

	public bool inGameChart;

	public bool pos1;

	public bool pos2;

	public bool pos3;

	public bool pos4;

	public bool pos5;

	public Font lowFont;

	public Font HDFont;

	private float positionChart;

	private float valueX;

	public ScoreText()
	{
		value1 = -0.5f;
		// Height fraction of the top row; each lower row sits 0.13 below it, so pos5 lands at 0.7
		// - 0.52 = 0.18.
		positionChart = 0.7f;
		valueX = 0.51f;
	}

	public virtual void Start()
	{
		gui = (GUIText)GetComponent(typeof(GUIText));
		if (Screen.height <= 320)
		{
			gui.font = lowFont;
		}
		else
		{
			gui.font = HDFont;
		}
		// Loads the saved table half a second in, after a just-finished race has entered its score.
		StartCoroutine_Auto(ReloadScores());
	}

	public virtual void Update()
	{
		// If more than one flag is set, the last one checked wins, so pos5 overrides pos1.
		if (pos1)
		{
			gui.text = RuntimeServices.op_Addition(RuntimeServices.op_Addition(OldPlayerName,"  "),first.ToString());
			value1 = positionChart;
		}
		if (pos2)
		{
			gui.text = RuntimeServices.op_Addition(RuntimeServices.op_Addition(OldPlayerName0,"  "),second.ToString());
			value1 = positionChart - 0.13f;
		}
		if (pos3)
		{
			gui.text = RuntimeServices.op_Addition(RuntimeServices.op_Addition(OldPlayerName1,"  "),third.ToString());
			value1 = positionChart - 0.26f;
		}
		if (pos4)
		{
			gui.text = RuntimeServices.op_Addition(RuntimeServices.op_Addition(OldPlayerName2,"  "),fourth.ToString());
			value1 = positionChart - 0.39f;
		}
		if (pos5)
		{
			gui.text = RuntimeServices.op_Addition(RuntimeServices.op_Addition(OldPlayerName3,"  "),fifth.ToString());
			value1 = positionChart - 0.52f;
		}
		// The offset is rescaled to the current screen each frame; for example, on a 960x640
		// screen with pos2 set it is (489.6, 0.57 * 640 = 364.8).
		gui.pixelOffset = new Vector2((float)Screen.width * valueX,(float)Screen.height * value1);
		if (RaceAgain.puttingName)
		{
			StartCoroutine_Auto(ReloadScores());
		}
	}

	public virtual System.Collections.IEnumerator ReloadScores()
	{
		yield return new UnityEngine.WaitForSeconds(0.5f);
		// PlayerPrefs gives 0 and an empty string for missing keys, so an unsaved row shows as two
		// spaces followed by 0.
		first = PlayerPrefs.GetInt("first");
		second = PlayerPrefs.GetInt("second");
		third = PlayerPrefs.GetInt("third");
		fourth = PlayerPrefs.GetInt("fourth");
		fifth = PlayerPrefs.GetInt("fifth");
		OldPlayerName = PlayerPrefs.GetString("1stPlayer Name");
		OldPlayerName0 = PlayerPrefs.GetString("2ndPlayer Name");
		OldPlayerName1 = PlayerPrefs.GetString("3rdPlayer Name");
		OldPlayerName2 = PlayerPrefs.GetString("4thPlayer Name");
		OldPlayerName3 = PlayerPrefs.GetString("5thPlayer Name");
	}

	public virtual void Main()
	{
	}
}
