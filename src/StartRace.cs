/*
 * Starts the race scene on the first mouse click or touch. Both input paths call Loading1 only
 * while down is 1 and then increment it, so later presses do nothing. Loading1 spawns the loading
 * graphic and loads the race level.
 */
using System;
using UnityEngine;

[Serializable]
public class StartRace : MonoBehaviour
{

	public GameObject loadingTex1;

	private GameObject loadingTexP;

	private int down;

	private int delay;

	public StartRace()
	{
		down = 1;
	}

	public virtual void OnMouseDown()
	{
		if (down == 1)
		{
			Loading1();
		}
		checked
		{
			down++;
		}
	}

	public virtual void Update()
	{
		if (delay > 0)
		{
			checked
			{
				delay--;
			}
		}
		if (delay == 0)
		{
			int i = 0;
			while (i < Input.touchCount)
			{
				Touch theTouch = Input.touches[i];
				// Only a touch in its first frame counts, and the increment of down blocks every
				// later touch, including others in this same frame.
				if (theTouch.phase == TouchPhase.Began && down == 1)
				{
					Loading1();
					checked
					{
						down++;
					}
				}
				checked
				{
					i++;
				}
			}
		}
	}

	public virtual void Loading1()
	{
		loadingTexP = (GameObject)UnityEngine.Object.Instantiate(loadingTex1,new Vector3((float)0,(float)1,-2.5f),transform.rotation);
		Application.LoadLevel("TownRace");
	}

	public virtual void Main()
	{
	}
}
