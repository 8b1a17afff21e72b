// Stand-in for the Unity engine: time, screen, input, the phone's keyboard, saved preferences,
// the application and the raycasts. The host (the example) sets what a device would.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
		public static float fixedDeltaTime = 0.02f;
		public static float timeScale = 1;
	}

	public static class Screen
	{
		/// <summary>
		/// Fixed at 480 by 320 unless the host sets them, where Unity reports the device's screen.
		/// </summary>
		public static int width = 480;
		public static int height = 320;
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public int fingerId;
		public Vector2 position;
		public Vector2 deltaPosition;
		public TouchPhase phase;
	}

	public static class Input
	{
		public static Touch[] touches = new Touch[0];
		public static Vector3 acceleration;
		public static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		public static readonly HashSet<string> buttons = new HashSet<string>();

		public static int touchCount { get { return touches.Length; } }

		/// <summary>
		/// An axis the host has not set reads 0 here, and GetButton gives false for an unknown
		/// button; Unity throws for an axis or button missing from its input settings.
		/// </summary>
		public static float GetAxis(string axisName)
		{
			float value;
			return axes.TryGetValue(axisName, out value) ? value : 0;
		}

		public static bool GetButton(string buttonName) { return buttons.Contains(buttonName); }
	}

	public static class Random
	{
		private static System.Random source = new System.Random();

		public static int seed { set { source = new System.Random(value); } }

		public static int Range(int min, int max) { return max <= min ? min : source.Next(min, max); }
	}

	public enum iPhoneGeneration { Unknown, iPhone, iPhone3G, iPhone3GS, iPodTouch1Gen, iPodTouch2Gen, iPodTouch3Gen, iPad1Gen, iPhone4 }

	public static class iPhoneSettings
	{
		public static iPhoneGeneration generation = iPhoneGeneration.iPhone4;
	}

	public enum iPhoneKeyboardType { Default, ASCIICapable, NumbersAndPunctuation, URL, NumberPad, PhonePad, NamePhonePad, EmailAddress }

	// The on-screen keyboard: open until the host finishes it with the typed text.
	public sealed class iPhoneKeyboard
	{
		public static bool autorotateToPortrait = true;
		public static bool autorotateToPortraitUpsideDown = true;
		public static bool autorotateToLandscapeLeft = true;
		public static bool autorotateToLandscapeRight = true;
		private static iPhoneKeyboard current;

		public string text;
		public bool done;
		public bool active;

		public static bool visible { get { return current != null; } }

		public static iPhoneKeyboard Open(string text, iPhoneKeyboardType keyboardType)
		{
			current = new iPhoneKeyboard { text = text ?? "", active = true };
			return current;
		}

		// The player types a text and confirms it; false when no keyboard is open.
		public static bool Finish(string text)
		{
			if (current == null) return false;
			current.text = text;
			current.done = true;
			current.active = false;
			current = null;
			return true;
		}
	}

	// Kept in a plain file (one "kind<TAB>key<TAB>value" line a key), so a later launch sees them.
	public static class PlayerPrefs
	{
		public static string path = "PlayerPrefs.txt";
		private static Dictionary<string, object> values;

		public static IDictionary<string, object> All { get { Load(); return values; } }

		private static void Load()
		{
			if (values != null) return;
			values = new Dictionary<string, object>();
			if (!File.Exists(path)) return;
			foreach (string line in File.ReadAllLines(path))
			{
				string[] part = line.Split('\t', 3);
				if (part.Length == 3) values[part[1]] = part[0] == "int" ? (object)int.Parse(part[2]) : part[2];
			}
		}

		private static void Save()
		{
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, object> kv in values)
				lines.Add((kv.Value is int ? "int" : "string") + "\t" + kv.Key + "\t" + kv.Value);
			File.WriteAllLines(path, lines);
		}

		/// <summary>
		/// Every set rewrites the whole file at once; Unity keeps changes in memory and writes them
		/// on quit or on PlayerPrefs.Save.
		/// </summary>
		private static void Set(string key, object value) { Load(); values[key] = value; Save(); }

		public static int GetInt(string key) { Load(); object v; return values.TryGetValue(key, out v) && v is int ? (int)v : 0; }
		public static string GetString(string key) { Load(); object v; return values.TryGetValue(key, out v) && v is string ? (string)v : ""; }
		public static void SetInt(string key, int value) { Set(key, value); }
		public static void SetString(string key, string value) { Set(key, value); }
		public static void DeleteAll() { values = new Dictionary<string, object>(); Save(); }
	}

	public static class Application
	{
		public static string loadedLevelName { get; internal set; }

		public static void LoadLevel(string name) { Host.pendingLevel = name; }

		public static void Quit() { Host.quit = true; Host.Report("application quit"); }

		/// <summary>
		/// Only reported to the host; no browser is opened.
		/// </summary>
		public static void OpenURL(string url) { Host.Report("URL opened: " + url); }
	}

	public static class Physics
	{
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance)
		{
			return Raycast(ray, out hitInfo, distance, -1);
		}

		// The nearest collider that is not a trigger, on a layer of the mask.
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance, int layerMask)
		{
			hitInfo = new RaycastHit();
			hitInfo.distance = float.MaxValue;
			foreach (Collider c in Host.Colliders())
			{
				if (c.isTrigger || (layerMask & (1 << c.gameObject.layer)) == 0) continue;
				Vector3 min, max, normal;
				c.WorldBox(out min, out max);
				float d = Enter(ray, min, max, out normal);
				if (d >= 0 && d <= distance && d < hitInfo.distance)
				{
					hitInfo.collider = c;
					hitInfo.distance = d;
					hitInfo.normal = normal;
					hitInfo.point = ray.origin + ray.direction * d;
				}
			}
			return hitInfo.collider != null;
		}

		// Slab test: the distance at which the ray enters the box, or -1.
		private static float Enter(Ray ray, Vector3 min, Vector3 max, out Vector3 normal)
		{
			float[] o = { ray.origin.x, ray.origin.y, ray.origin.z }, d = { ray.direction.x, ray.direction.y, ray.direction.z };
			float[] lo = { min.x, min.y, min.z }, hi = { max.x, max.y, max.z };
			// A ray that starts inside a box keeps near at 0, so the box is hit at distance 0 with
			// a zero normal; Unity's raycast does not detect colliders its origin is inside.
			float near = 0, far = float.MaxValue;
			int axis = -1;
			float sign = 0;
			for (int i = 0; i < 3; i++)
			{
				if (Math.Abs(d[i]) < 1e-9f)
				{
					if (o[i] < lo[i] || o[i] > hi[i]) { normal = Vector3.zero; return -1; }
					continue;
				}
				float t1 = (lo[i] - o[i]) / d[i], t2 = (hi[i] - o[i]) / d[i];
				float s = -1;
				if (t1 > t2) { float t = t1; t1 = t2; t2 = t; s = 1; }
				if (t1 > near) { near = t1; axis = i; sign = s; }
				if (t2 < far) far = t2;
				if (near > far) { normal = Vector3.zero; return -1; }
			}
			normal = new Vector3(axis == 0 ? sign : 0, axis == 1 ? sign : 0, axis == 2 ? sign : 0);
			return near;
		}
	}
}
