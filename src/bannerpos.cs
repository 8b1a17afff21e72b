/*
 * Each frame, moves its object to the origin and sets its GUITexture's pixel rectangle from
 * fractions of the current screen. With the 0.55 defaults on a 1024x768 screen, the rectangle
 * starts at (563.2, 422.4) and is 563.2 by 422.4.
 */
using System;
using UnityEngine;

[Serializable]
public class bannerpos : MonoBehaviour
{

	private bool solo;

	private GUITexture gui;

	public float valueX;

	public float valueY;

	public float valueWide;

	public float valueHeight;

	public bannerpos()
	{
		valueX = 0.55f;
		valueY = 0.55f;
		valueWide = 0.55f;
		valueHeight = 0.55f;
	}

	public virtual void Update()
	{
		transform.position = new Vector3((float)0,(float)0,(float)0);
		gui = (GUITexture)GetComponent(typeof(GUITexture));
		gui.pixelInset = new Rect((float)Screen.width * valueX,(float)Screen.height * valueY,(float)Screen.width * valueWide,(float)Screen.height * valueHeight);
	}

	public virtual void Main()
	{
	}
}
