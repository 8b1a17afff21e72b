/*
 * Shows an average frame rate in this object's GUIText and recomputes it every updateInterval
 * seconds; Start disables the script if the object has no GUIText.
 */
using Boo.Lang.Runtime;
using System;
using UnityEngine;

[Serializable]
public class fps : MonoBehaviour
{

	public float updateInterval;

	private float accum;

	private int frames;

	private float timeleft;

	public fps()
	{
		updateInterval = 0.5f;
	}

	public virtual void Start()
	{
		if (!guiText)
		{
			print("FramesPerSecond needs a GUIText component!");
			enabled = false;
		}
		else
		{
			timeleft = updateInterval;
		}
	}

	public virtual void Update()
	{
		timeleft -= Time.deltaTime;
		// Adds up per-frame rates, scaled by timeScale; a paused frame (no time passed) adds 0.
		if (Time.deltaTime > 0f)
		{
			accum += Time.timeScale / Time.deltaTime;
		}
		checked
		{
			frames++;
		}
		if (!((double)timeleft > 0.0))
		{
			// The value shown is the mean of the per-frame rates, not frames divided by elapsed
			// time; for example, frames of 1/30 and 1/60 seconds at timeScale 1 show 45.00. The
			// counters then reset for the next interval.
			guiText.text = RuntimeServices.op_Addition(string.Empty,(accum / (float)frames).ToString("f2"));
			timeleft = updateInterval;
			accum = 0f;
			frames = 0;
		}
	}

	public virtual void Main()
	{
	}
}
