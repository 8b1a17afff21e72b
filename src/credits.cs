/*
 * Fills a GUIText with the credits and scrolls it upward, starting at a height of 0.2 and a depth
 * of 22. Start chooses the smaller font for screens 320 pixels high or less. Update keeps the
 * pixel offset scaled to the screen and moves the text.
 */
using System;
using UnityEngine;

[Serializable]
public class credits : MonoBehaviour
{

	private GUIText gui;

	public Font font1;

	public Font fontHD;

	public float value1;

	public float value2;

	public credits()
	{
		value1 = 0.02f;
		value2 = 0.2f;
	}

	public virtual void Start()
	{
		transform.position = new Vector3((float)0,0.2f,(float)22);
		gui = (GUIText)GetComponent(typeof(GUIText));
		gui.pixelOffset = new Vector2((float)Screen.width * value1,(float)0 - (float)Screen.height * value2);
		if (Screen.height <= 320)
		{
			gui.guiText.font = font1;
		}
		else
		{
			gui.guiText.font = fontHD;
		}
		gui.text = "Credits: \n\nConcept - Modelling - Design\n - Rigging - Animation - Sounds\nGraphics - Programming - Textures\n\nAlex (Lex) Miller \n\nmusic \n\nTunesmith  (music.example/people/tunesmith)\n\nbeta tester\n \nSam Miller, Jon Baker, Tom Baker,\nAnna baker, Lex Miller\n\nspecial thanks\n \nAnna Baker, my Family, Sam Miller,\nEva Cole, Jon Baker, Tom Baker\n\nthank you for playing";
	}

	public virtual void Update()
	{
		gui.pixelOffset = new Vector2((float)Screen.width * value1,(float)0 - (float)Screen.height * value2);
		// At 0.12 units per second, text that starts at y 0.2 reaches y 1.2 after about 8.3
		// seconds.
		transform.Translate(Vector3.up * Time.deltaTime * 0.12f);
	}

	public virtual void Main()
	{
	}
}
