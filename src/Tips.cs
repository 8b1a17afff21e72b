/*
 * Drives one GUIText on the tips screen in one of three roles set by flags: the heading when tips
 * is set, the Ok and Next labels when buttons is set, or the tip text when neither is set. Start
 * chooses the font, the camera field of view and the offset fractions from the screen size. It
 * also loads the saved tip number into the static tip, which TipsMain reads and advances. Update
 * reapplies the offset each frame, wraps tip into the range 1 to 15 and shows the matching text.
 */
using System;
using UnityEngine;

[Serializable]
public class Tips : MonoBehaviour
{

	private GUIText gui;

	public Font font1;

	public Font fontHD;

	/// <summary>
	/// Current tip number, shared across instances and with TipsMain; Update keeps it between 1 and
	/// 15.
	/// </summary>
	public static int tip;

	public float value1;

	public float value2;

	public bool tips;

	public bool buttons;

	public Tips()
	{
		value1 = 0.02f;
		value2 = 0.2f;
	}

	public virtual void Start()
	{
		transform.position = new Vector3(0.5f,0.5f,(float)22);
		gui = (GUIText)GetComponent(typeof(GUIText));
		// This first offset uses the constructor defaults; the size-specific values chosen below
		// take effect on Update's first call.
		gui.pixelOffset = new Vector2((float)Screen.width * value1,(float)0 - (float)Screen.height * value2);
		if (Screen.height <= 320)
		{
			gui.guiText.font = font1;
			if (buttons)
			{
				value1 = -0.2f;
				value2 = 0.17f;
			}
			if (tips)
			{
				value1 = -0.19f;
				value2 = -0.25f;
			}
		}
		else
		{
			if (Screen.height == 480)
			{
				// Each size branch sets the camera's field of view as well as the font and the
				// offsets.
				Camera.main.fieldOfView = (float)28;
				gui.guiText.font = fontHD;
				if (buttons)
				{
					value1 = -0.175f;
					value2 = 0.17f;
				}
				if (tips)
				{
					value1 = -0.2f;
					value2 = -0.25f;
				}
			}
			else
			{
				if (Screen.height == 640)
				{
					Camera.main.fieldOfView = (float)31;
					gui.guiText.font = fontHD;
					if (buttons)
					{
						value1 = -0.183f;
						value2 = 0.17f;
					}
					if (tips)
					{
						value1 = -0.15f;
						value2 = -0.25f;
					}
				}
				else
				{
					if (Screen.width >= 1024)
					{
						Camera.main.fieldOfView = (float)28;
						gui.guiText.font = fontHD;
						if (buttons)
						{
							value1 = -0.183f;
							value2 = 0.17f;
						}
						if (tips)
						{
							value1 = -0.15f;
							value2 = -0.25f;
						}
					}
				}
			}
		}
		// This check comes after the chain, so at a height of 768 its values replace any set by
		// the wide-screen branch above.
		if (Screen.height == 768)
		{
			Camera.main.fieldOfView = (float)32;
			gui.guiText.font = fontHD;
			if (buttons)
			{
				value1 = -0.17f;
				value2 = 0.16f;
			}
			if (tips)
			{
				value1 = -0.15f;
				value2 = -0.22f;
			}
		}
		tip = PlayerPrefs.GetInt("tip");
	}

	public virtual void Update()
	{
		gui.pixelOffset = new Vector2((float)Screen.width * value1,(float)0 - (float)Screen.height * value2);
		if (tips)
		{
			gui.text = "Ace Race Tips";
		}
		// The label spacing differs for each screen size; the wide-screen rule is checked last, so
		// it wins over the height rules.
		if (buttons && Screen.height == 320)
		{
			gui.text = "Ok            Next";
		}
		if (buttons && Screen.height == 480)
		{
			gui.text = "Ok           Next";
		}
		if (buttons && Screen.width >= 1000)
		{
			gui.text = "Ok                Next";
		}
		// Wraps values that are out of range: 16, reached by pressing Next on tip 15, and 0,
		// returned when nothing is saved, both show tip 1.
		if (tip >= 16 || tip <= 0)
		{
			tip = 1;
		}
		if (!tips && !buttons)
		{
			// The text for each tip matches the picture that TipsMain shows for the same number.
			if (tip == 1)
			{
				gui.text = "You can hit\nthe Rocks with\nthe Hand, but\nyou get no points";
			}
			if (tip == 2)
			{
				gui.text = "You can select\ndifferent control\nmethods in the\nsettings area";
			}
			if (tip == 14)
			{
				gui.text = "If you like adventure\nyou can touch the\nimage and play the\nfantastic Mystic Forest";
			}
			if (tip == 4)
			{
				gui.text = "Be careful in the\nmountains area, stay\non the road and don't\ncrash with the walls";
			}
			if (tip == 5)
			{
				gui.text = "You can crash\nsometimes with small\nobjects, but check\nyour health points";
			}
			if (tip == 6)
			{
				gui.text = "Try not to\ncrash with large\nobjects or your\nrace will be over";
			}
			if (tip == 7)
			{
				gui.text = "Dont try to jump over\nthe truck, it's too tall\nfor a regular jump,\neasy if you crouch";
			}
			if (tip == 8)
			{
				gui.text = "Try not to crash\nwith the picture or\nit will low your health";
			}
			if (tip == 9)
			{
				gui.text = "Be careful with the\noil splash, it will\nmake your car hard\nto control";
			}
			if (tip == 10)
			{
				gui.text = "You can get health\npoints taking one\nof the bonus in\nthe game";
			}
			if (tip == 11)
			{
				gui.text = "You can temporary\nincrease your jump\ntaking one of the\nbonus in the game";
			}
			if (tip == 12)
			{
				gui.text = "You can temporary\nbe invulnerable\ntaking one of the\nbonus in the game";
			}
			if (tip == 13)
			{
				gui.text = "Dont try to jump over\nthe tree, it's too tall\nfor a regular jump,\neasy if you crouch";
			}
			if (tip == 3)
			{
				gui.text = "You can hit small\nobjects with the\nhand to move it\naway";
			}
			if (tip == 15)
			{
				gui.text = "You can help us\nto improve the game\nrating and commenting\nclicking in the image";
			}
		}
	}

	public virtual void Main()
	{
	}
}
