/*
 * Shows a score or player name in a GUIText placed at fractions of the screen size, and keeps a
 * five-place high-score table of scores and names in PlayerPrefs. Start loads the stored table
 * once. Update picks the text each frame and starts Positions, which reads the latest name and
 * score from PlayerPrefs, works out a rank against the loaded table and writes the shifted entries
 * back. The once flag is only set by Positions after its 0.1 s wait, so Update can start several
 * runs before then.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Score : MonoBehaviour
{
	private int score;
	private string PlayerName;

	private bool once;
	private GUIText gui;
	private int first;
	private int second;
	private int third;
	private int fourth;
	private int fifth;
	private int pos;
	
	private string OldPlayerName;
	private string OldPlayerName0;
	private string OldPlayerName1;
	private string OldPlayerName2;
	private string OldPlayerName3;
	
	private iPhoneKeyboard keyboard;
	
	public bool yourName ;
	
	public Font lowFont;
	public Font HDFont;
	
	public float valueX=0.26f;
	public float valueY=0.38f;
	
	
	public virtual void  Start (){
		once = false;		
		gui =  (GUIText)GetComponent(typeof(GUIText));
		// Offset is a fraction of the screen, e.g. a 1000x600 screen gives (260, 228) pixels;
		// Update reapplies it so resizes follow.
		gui.pixelOffset = new Vector2( Screen.width * valueX , Screen.height * valueY);
		
		// Screens 320 pixels tall or less get lowFont.
		if(Screen.height <=320 ) gui.font = lowFont;
		else gui.font= HDFont;
		
		// Keys never saved read as 0, so an empty table ranks any score of 0 or more first.
		first = PlayerPrefs.GetInt("first");
		second = PlayerPrefs.GetInt("second");
		third = PlayerPrefs.GetInt("third");
		fourth = PlayerPrefs.GetInt("fourth");
		fifth = PlayerPrefs.GetInt("fifth");
		
		OldPlayerName= PlayerPrefs.GetString("1stPlayer Name");
		OldPlayerName0= PlayerPrefs.GetString("2ndPlayer Name");
		OldPlayerName1= PlayerPrefs.GetString("3rdPlayer Name");
		OldPlayerName2= PlayerPrefs.GetString("4thPlayer Name");
		OldPlayerName3= PlayerPrefs.GetString("5thPlayer Name");
	
		gui.guiText.text = "Enter your name" ;
	}

	
	public virtual void  Update (){
		gui.pixelOffset = new Vector2( Screen.width * valueX , Screen.height * valueY);
		if(!yourName ){
			gui.guiText.text = "Your Score is " +score.ToString()  ;
			if(!once ) StartCoroutine(Positions());
		}

		if(RaceAgain.puttingName && yourName ){
			gui.guiText.text =  PlayerPrefs.GetString("PlayerName");
			StartCoroutine( Positions()  );
		}
	
	}
	
	public virtual IEnumerator  Positions (){
	
		yield return new WaitForSeconds (0.1f);
		PlayerName = PlayerPrefs.GetString("PlayerName");
		score = PlayerPrefs.GetInt("score");
		
		once = true;
		// Tests run in order and later matches overwrite pos: with first=50, second=40 and
		// third=30, a score of 40 ends at 3. A score below fifth matches nothing, so pos keeps its
		// previous value (0 at first).
		if(first<=score) pos =1;
		if(score>=second && score<=first) pos=2;
		if(score>=third &&score<=second) pos=3;
		if(score>=fourth && score <=third) pos=4;
		if(score>=fifth && score<=fourth) pos=5;
		
		
		// Scores from the rank down move one slot lower and the old fifth is dropped.
		if(pos==1){
			PlayerPrefs.SetInt("fifth",fourth);
			PlayerPrefs.SetInt("fourth",third);
			PlayerPrefs.SetInt("third",second);
			PlayerPrefs.SetInt("second",first);
			PlayerPrefs.SetInt("first" ,score);
			PlayerPrefs.SetString("1stPlayer Name" , PlayerName);
			PlayerPrefs.SetString("2ndPlayer Name" , OldPlayerName);
			PlayerPrefs.SetString("3rdPlayer Name" , OldPlayerName0);
			PlayerPrefs.SetString("4thPlayer Name" , OldPlayerName1);
			PlayerPrefs.SetString("5thPlayer Name" , OldPlayerName2);

			}

		if(pos==2){
			PlayerPrefs.SetInt("fifth",fourth);
			PlayerPrefs.SetInt("fourth",third);
			PlayerPrefs.SetInt("third",second);
			PlayerPrefs.SetInt("second",score);
			PlayerPrefs.SetString("2ndPlayer Name" , PlayerName);
			PlayerPrefs.SetString("3rdPlayer Name" , OldPlayerName0);
			PlayerPrefs.SetString("4thPlayer Name" , OldPlayerName1);
			PlayerPrefs.SetString("5thPlayer Name" , OldPlayerName2);
		}
		if(pos==3){
			PlayerPrefs.SetInt("fifth",fourth);
			PlayerPrefs.SetInt("fourth",third);
			PlayerPrefs.SetInt("third",score);
			PlayerPrefs.SetString("3rdPlayer Name" , PlayerName);
			PlayerPrefs.SetString("4thPlayer Name" , OldPlayerName1);
			PlayerPrefs.SetString("5thPlayer Name" , OldPlayerName2);
		}
		if(pos==4){
			PlayerPrefs.SetInt("fifth",fourth);
			PlayerPrefs.SetInt("fourth",score);
			PlayerPrefs.SetString("4thPlayer Name" , PlayerName);
			PlayerPrefs.SetString("5thPlayer Name" , OldPlayerName2);
		
		}
		if(pos==5) {
			PlayerPrefs.SetInt("fifth",score);
			PlayerPrefs.SetString("5thPlayer Name" , PlayerName);
		}

		// Clearing the static flag stops Update restarting Positions; once stays true for 2
		// seconds.
		if(yourName){
			RaceAgain.puttingName = false;
			yield return new WaitForSeconds(2);
			once = false;}
			
		}

	
}
