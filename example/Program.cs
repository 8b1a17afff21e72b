// The example plays the host's part: it builds the levels the scripts load by name, runs 30 frames
// for each second of the player's time and turns typed lines into touches, keys and keyboard text.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;

public static class Program
{
	const float Frame = 1 / 30f;

	public static int Main(string[] args)
	{
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		bool computer = args.Contains("--computer");
		string level = args.FirstOrDefault(a => !a.StartsWith("--")) ?? "MainMenu";
		PlayerPrefs.path = Path.Combine(Directory.GetCurrentDirectory(), "PlayerPrefs.txt");
		// The same typed lines play out the same way every time.
		UnityEngine.Random.seed = 1;
		Host.Report = Console.WriteLine;
		Host.BeforeLoad = name => Console.WriteLine("loading " + name + " over: " + string.Join(", ", Host.InPlay()
			.Where(go => go.guiTexture != null && go.guiTexture.texture != null).Select(go => go.name + " " + go.guiTexture.texture)));
		Levels.Register(computer);
		if (!Host.levels.ContainsKey(level))
		{
			Console.WriteLine("no such level: " + level);
			return 1;
		}
		Host.LoadLevel(level);
		// The player looks at the screen for a moment before the first line.
		Run(1);
		string line;
		while (!Host.quit && (line = Console.ReadLine()) != null)
			Command(line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries));
		return 0;
	}

	static void Command(string[] word)
	{
		if (word.Length == 0) return;
		switch (word[0])
		{
			case "tap":
			case "hold":
				Vector2? at = word.Length > 1 ? Aim(word[1]) : null;
				if (at == null) return;
				Finger(at.Value, new Vector2(0, 0), word[0] == "tap" ? 5 : Math.Max(3, (int)Math.Round(Number(word, 2) / Frame)));
				// The player's finger moves on to the next spot.
				Run(0.3f);
				return;
			case "swipe":
				if (word.Length < 2 || (word[1] != "up" && word[1] != "down")) break;
				Finger(new Vector2(Screen.width / 2f, Screen.height / 2f), new Vector2(0, word[1] == "up" ? 30 : -30), 3);
				return;
			case "tilt":
				Input.acceleration = new Vector3(Number(word, 1), 0, 0);
				return;
			case "key":
				if (word.Length < 3) break;
				bool axis = word[1] == "Horizontal" || word[1] == "Vertical";
				if (axis) Input.axes[word[1]] = Number(word, 2); else Input.buttons.Add(word[1]);
				Run(Number(word, axis ? 3 : 2));
				Input.axes.Remove(word[1]);
				Input.buttons.Remove(word[1]);
				return;
			case "click":
				GameObject target = word.Length > 1 ? Find(word[1]) : null;
				if (target == null) return;
				Host.SendMessage(target, "OnMouseDown", null);
				Run(0.15f);
				return;
			case "type":
				if (!iPhoneKeyboard.Finish(string.Join(" ", word.Skip(1)))) Console.WriteLine("no keyboard is open");
				Run(0.15f);
				return;
			case "wait":
				Run(Number(word, 1));
				return;
			case "screen":
				Screen.width = (int)Number(word, 1);
				Screen.height = (int)Number(word, 2);
				return;
			case "show":
				Show();
				return;
			case "prefs":
				foreach (var kv in PlayerPrefs.All.OrderBy(kv => kv.Key, StringComparer.Ordinal))
					Console.WriteLine("  " + kv.Key + " = " + kv.Value);
				return;
		}
		Console.WriteLine("unknown command: " + string.Join(" ", word));
	}

	static float Number(string[] word, int index)
	{
		float value;
		if (index < word.Length && float.TryParse(word[index], NumberStyles.Float, CultureInfo.InvariantCulture, out value)) return value;
		Console.WriteLine("a number is missing, 0 taken");
		return 0;
	}

	static void Run(float seconds)
	{
		for (int i = (int)Math.Round(seconds / Frame); i > 0 && !Host.quit; i--) Host.Frame(Frame);
	}

	// One finger for the given frames: Began, then Moved (when it moves) or Stationary, Ended last.
	static void Finger(Vector2 at, Vector2 move, int frames)
	{
		for (int i = 0; i < frames && !Host.quit; i++)
		{
			Touch touch = new Touch { position = at, phase = TouchPhase.Stationary };
			if (i == 0) touch.phase = TouchPhase.Began;
			else if (i == 1 && (move.x != 0 || move.y != 0))
			{
				touch.phase = TouchPhase.Moved;
				touch.deltaPosition = move;
				touch.position = at + move;
			}
			else if (i == frames - 1) touch.phase = TouchPhase.Ended;
			if (i > 1) touch.position = at + move;
			Input.touches = new[] { touch };
			Host.Frame(Frame);
		}
		Input.touches = new Touch[0];
	}

	// The newest object in play of that name (a clone's name without "(Clone)" counts too),
	// preferring one that can be touched.
	static GameObject Find(string name)
	{
		var named = Host.InPlay().Where(go => go.name == name || go.name == name + "(Clone)").Reverse().ToList();
		GameObject found = named.FirstOrDefault(go => go.collider != null || go.guiTexture != null) ?? named.FirstOrDefault();
		if (found == null) Console.WriteLine("no such object: " + name);
		return found;
	}

	// The screen point of the object's GUITexture, or of the object's spot through the main camera
	// (where its graphic shows, even when its collider has moved away).
	static Vector2? Aim(string name)
	{
		GameObject go = Find(name);
		if (go == null) return null;
		if (go.guiTexture != null)
		{
			Rect r = go.guiTexture.GetScreenRect();
			return new Vector2(r.x + r.width / 2, r.y + r.height / 2);
		}
		Camera cam = Camera.main;
		Vector3 point = cam == null ? Vector3.zero : cam.WorldToScreenPoint(go.transform.position);
		if (point.z <= 0)
		{
			Console.WriteLine("cannot aim at: " + name);
			return null;
		}
		return point;
	}

	// What a player would see of each object in play.
	static void Show()
	{
		Console.WriteLine("level " + Application.loadedLevelName + ", time " + Time.time.ToString("0.00") + ", ambient light " + RenderSettings.ambientLight);
		foreach (GameObject go in Host.InPlay())
		{
			string line = "  " + go.name + " " + go.transform.position;
			Quaternion turn = go.transform.rotation;
			if (Math.Abs(turn.w) < 0.99999f) line += ", turned " + turn;
			Vector3 scale = go.transform.localScale;
			if (scale.x != 1 || scale.y != 1 || scale.z != 1) line += ", scale " + scale;
			if (go.camera != null) line += ", field of view " + go.camera.fieldOfView;
			if (go.animation != null && go.animation.playing != null) line += ", animation " + go.animation.playing;
			if (go.guiText != null) line += ", text \"" + go.guiText.text.Replace("\n", "\\n") + "\"";
			if (go.guiTexture != null) line += ", picture " + go.guiTexture.texture + " at " + go.guiTexture.GetScreenRect();
			if (go.renderer != null) line += ", renderer " + (go.renderer.enabled ? "on" : "off");
			if (go.audio != null && go.audio.isPlaying) line += ", sound " + go.audio.playingClip + " at " + go.audio.volume.ToString("0.00");
			Console.WriteLine(line);
		}
	}
}
