/*
 * Shows a short centered label chosen from CarControl's static ability flags or this object's own
 * pause1 and mountain settings. Unless paused, it drifts the label upward, and it destroys the
 * object after 1.4 seconds.
 */
using UnityEngine;

[System.Serializable]
public class AbilityInfo : MonoBehaviour
{
	private GUIText Bonus;
	
	public Font font1;
	
	public Font fontHD;
	
	public bool pause1;

	public bool mountain;

	public virtual void Start()
	{
		Bonus = (GUIText) GetComponent(typeof(GUIText));
		// Screens 320 pixels tall or shorter use font1, and taller screens use fontHD.
		if (Screen.height <= 320)
		{
			Bonus.guiText.font = font1;
		}
		else
		{
			Bonus.guiText.font = fontHD;
		}
		Bonus.guiText.pixelOffset = new Vector2(Screen.width * 0.5f, Screen.height * 0.5f);
		if (CarControl.superJump && !mountain)
		{
			Bonus.guiText.text = "Super Jump";
		}
		else if (CarControl.invulAbility && !mountain)
		{
			Bonus.guiText.text = "Indestructible";
		}
		else if (pause1)
		{
			Bonus.guiText.text = "Paused";
		}
		else
		{
			Bonus.guiText.text = "Repared +1";
		}
		// This check comes after the chain, so mountain overrides every earlier choice, including
		// Paused.
		if (mountain)
		{
			Bonus.guiText.text = "Stay on the road";
		}
		Destroy(gameObject, 1.4f);
	}

	public virtual void Update()
	{
		if (!pause1)
		{
			float height = transform.position.y + Time.deltaTime * 0.06f;
			Vector3 position = transform.position;
			position.y = height;
			transform.position = position;
		}
	}
}
