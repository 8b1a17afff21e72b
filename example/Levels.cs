// The levels that the scripts load by name, as ../shared/levels.md lists them: only what the
// scripts look up, with blank art. A prefab is a template kept out of play until Instantiate.
using System;
using UnityEngine;

public static partial class Levels
{
	/// <summary>
	/// Set by Register and read when the TownRace level is built, where it becomes the car's
	/// OnComputer flag.
	/// </summary>
	static bool computer;

	/// <summary>
	/// Stores the flag first, then maps each level name to its builder method; no objects are made
	/// here, only when the host loads a level by that name.
	/// </summary>
	public static void Register(bool onComputer)
	{
		computer = onComputer;
		Host.levels["MainMenu"] = MainMenuLevel;
		Host.levels["Start"] = StartLevel;
		Host.levels["TownRace"] = TownRaceLevel;
	}

	// Makes an object with its name, position (local to the parent), collider size (none when
	// null), tag and components.
	static GameObject Make(string name, float x, float y, float z, Transform parent = null, Vector3? box = null, string tag = null, params Type[] parts)
	{
		// Builds one object: the tag, then the parent, then the position, then the optional box
		// collider, then the listed components in the given order.
		GameObject go = new GameObject(name);
		if (tag != null) go.tag = tag;
		if (parent != null) go.transform.parent = parent;
		// Set after the parent is attached, so x, y, z are coordinates in the parent's space; with
		// no parent they are world coordinates.
		go.transform.localPosition = new Vector3(x, y, z);
		if (box != null) go.AddComponent<BoxCollider>().size = box.Value;
		foreach (Type part in parts) go.AddComponent(part);
		return go;
	}

	/// <summary>
	/// Returns the same object it marks, so a call to Make can be wrapped directly.
	/// </summary>
	static GameObject Prefab(GameObject go) { go.isPrefab = true; return go; }

	/// <summary>
	/// Gives an empty asset of the requested kind that carries only its name, so scripts that print
	/// or compare art see that name.
	/// </summary>
	static T Art<T>(string name) where T : UnityEngine.Object, new() { return new T { name = name }; }

	static GameObject MainCamera(float x, float y, float z)
	{
		// The MainCamera tag is what Camera.main looks for, so this camera, and not the flyover
		// one, is the one Aim and the scripts use.
		return Make("Main Camera", x, y, z, null, null, "MainCamera", typeof(Camera));
	}

	// The help picture of each control scheme, for controlsHelp and loadingControls alike.
	static void Schemes(dynamic script)
	{
		// The target is dynamic because controlsHelp and loadingControls are separate types with
		// the same four fields; the names are bound at run time, so a misspelt field fails only
		// when this runs.
		script.acceleSwipe = Art<Texture2D>("acceleSwipe");
		script.acceleTap = Art<Texture2D>("acceleTap");
		script.vbuttonsSw = Art<Texture2D>("vbuttonsSw");
		script.vbuttonsTap = Art<Texture2D>("vbuttonsTap");
	}

	static GameObject LoadingControls()
	{
		GameObject go = Prefab(Make("loadingTex1", 0, 0, 0, null, null, null, typeof(GUITexture), typeof(loadingControls)));
		Schemes(go.GetComponent<loadingControls>());
		return go;
	}

	static GameObject ScoreChart()
	{
		GameObject chart = Prefab(Make("scoreChart", 0, 0, 0));
		// Makes five rows named pos1 to pos5; for i = 3 the row is named pos3 and its ScoreText
		// field pos3 is set to true, so each row knows its place in the chart.
		for (int i = 1; i <= 5; i++)
		{
			ScoreText row = Make("pos" + i, 0, 0, 0, chart.transform, null, null, typeof(GUIText), typeof(ScoreText)).GetComponent<ScoreText>();
			row.lowFont = Art<Font>("lowFont");
			row.HDFont = Art<Font>("HDFont");
			// The field is found by name through reflection, so ScoreText must have public bool
			// fields pos1 to pos5, or GetField gives null and SetValue throws.
			typeof(ScoreText).GetField("pos" + i).SetValue(row, true);
		}
		return chart;
	}

	static GameObject ControlsHelp(string name)
	{
		// The name is a parameter so the same builder serves both the help picture and the
		// credits, which differ only in the fields set afterwards.
		GameObject go = Prefab(Make(name, 0, 0, 0, null, null, null, typeof(GUITexture), typeof(controlsHelp)));
		Schemes(go.GetComponent<controlsHelp>());
		return go;
	}

	// The menu: the camera looks along +z at a wall of buttons; each on/off pair shares a spot,
	// the toggle in front.
	static void MainMenuLevel()
	{
		MainCamera(0, 0, -10);
		GameObject menuObject = Make("menu", 0, 0, 5, null, null, null, typeof(Animation), typeof(AudioSource), typeof(MainMenu));
		MainMenu menu = menuObject.GetComponent<MainMenu>();
		// One button size for every touchable box on the wall, so clicks and taps hit the same
		// area everywhere.
		Vector3 button = new Vector3(0.4f, 0.3f, 0.1f);
		string[,] wall = {
			{ "exit", "startR", "characters", "backChar", "settings", "backStt" },
			{ "scores", "backChar01", "buttons00", "ResetSc", "kido", "girl" },
			{ "acceleSwipe", "acceleTap", "vbuttonsSw", "vbuttonsTap", null, null } };
		// Cell (row, column) is placed at x = -3 + 1.2 × column, y = 1.5 - 1.2 × row; for example
		// "settings" (row 0, column 4) lands at (1.8, 1.5, 0), and the two null cells leave gaps.
		for (int row = 0; row < 3; row++)
			for (int column = 0; column < 6; column++)
				if (wall[row, column] != null) Make(wall[row, column], -3 + 1.2f * column, 1.5f - 1.2f * row, 0, null, button);
		// audioOn sits 0.1 nearer the camera than audioOff at the same spot, so it is the one a
		// ray from the camera meets first; its audioOff script has effects set.
		Make("audioOn", -3, -2.1f, -0.1f, null, button, null, typeof(Renderer), typeof(audioOff)).GetComponent<audioOff>().effects = true;
		Make("audioOff", -3, -2.1f, 0, null, button);
		Make("musicOn", -1.8f, -2.1f, -0.1f, null, button, null, typeof(Renderer), typeof(audioOff)).GetComponent<audioOff>().music = true;
		Make("musicOff", -1.8f, -2.1f, 0, null, button);
		// Three stacked boxes at x -0.6: easy at z -0.2 is nearest, then normal at -0.1, then hard
		// at 0. The easy object's script gets normal set, and the normal object's script gets hard
		// set.
		Make("easy", -0.6f, -2.1f, -0.2f, null, button, null, typeof(Renderer), typeof(audioOff)).GetComponent<audioOff>().normal = true;
		Make("normal", -0.6f, -2.1f, -0.1f, null, button, null, typeof(Renderer), typeof(audioOff)).GetComponent<audioOff>().hard = true;
		Make("hard", -0.6f, -2.1f, 0, null, button);
		// NoFX gets no box collider, so it cannot be hit by a ray.
		Make("NoFX", 1, 1.5f, -1.5f, null, null, null, typeof(Renderer), typeof(audioOff)).GetComponent<audioOff>().NoFX = true;
		foreach (string name in new[] { "startR", "settings", "backStt" })
		{
			// These three buttons must already exist from the wall loop above. Each gets exactly
			// one of the three flags set, chosen by its name, and they all point back to the menu
			// object.
			ButtonsComputer pc = GameObject.Find(name).AddComponent<ButtonsComputer>();
			pc.startRace = name == "startR";
			pc.settingsBt = name == "settings";
			pc.quitSettingsBt = name == "backStt";
			pc.MMenu = menuObject;
		}
		menu.Boy = Make("Boy", 1.8f, -2.1f, 0, null, null, null, typeof(Animation));
		menu.Girl = Make("Girl", 3, -2.1f, 0, null, null, null, typeof(Animation));
		menu.banners = Make("banners", 0, 0, 0, null, null, null, typeof(GUITexture), typeof(bannerpos));
		menu.ButtonSound = Art<AudioClip>("ButtonSound");

		GameObject music = Prefab(Make("music", 0, 0, 0, null, null, null, typeof(AudioSource), typeof(Music)));
		music.GetComponent<Music>().gn = Art<AudioClip>("gn");
		menu.music = music;
		menu.tips = TipsPanel();
		menu.controlsHelp = ControlsHelp("controlsHelp");
		GameObject credits = ControlsHelp("credits");
		credits.GetComponent<controlsHelp>().credits = true;
		credits.GetComponent<controlsHelp>().CreditsIm = Art<Texture2D>("CreditsIm");
		credits.GetComponent<controlsHelp>().creditsTexOb = Prefab(Make("creditsText", 0, 0, 0, null, null, null, typeof(GUIText), typeof(credits)));
		menu.credits = credits;
		menu.scoreChart = ScoreChart();
		GameObject loadingTex1 = LoadingControls();
		menu.loadingTex1 = loadingTex1;
		// One loading picture is shared: the menu keeps it, and the startR button's
		// ButtonsComputer gets the same object.
		GameObject.Find("startR").GetComponent<ButtonsComputer>().loadingTex1 = loadingTex1;
		menu.loading = Prefab(Make("loading", 0, 0, 0, null, null, null, typeof(GUITexture), typeof(loadingTex)));
		menu.loading.GetComponent<loadingTex>().loading = true;
		menu.loading.guiTexture.texture = Art<Texture2D>("loading");

		// The flyover, behind the menu camera: it glides over a long ground along +x.
		GameObject flyover = Make("Flyover Camera", 0, 0.59f, -100, null, null, null, typeof(Camera), typeof(AudioSource), typeof(cameraTarget));
		// The flyover camera has no tag, so it never becomes Camera.main, even though it is
		// enabled.
		flyover.GetComponent<cameraTarget>().music = Art<AudioClip>("flyover");
		flyover.GetComponent<cameraTarget>().rayPosition = Make("rayPosition", 0, 0, 0, flyover.transform).transform;
		// The ground is centred at x 250 and 600 long, so it spans x -50 to 550, with its top at y
		// 0 under the flyover path.
		Make("ground", 250, -0.5f, -100, null, new Vector3(600, 1, 20));
		// The cat has only a tag and no collider; it stands at the flyover camera's own spot.
		Make("cat", 0, 0, -100, null, null, "CatCollision");
	}

	// The tips panel: TipsMain, the 16 pictures (mystic and ratings can be touched, mystic in
	// front), the Ok and Next buttons and three texts.
	static GameObject TipsPanel()
	{
		GameObject panel = Prefab(Make("tips", 0, 0, 0, null, null, null, typeof(TipsMain)));
		TipsMain tips = panel.GetComponent<TipsMain>();
		tips.TipsObject = panel;
		foreach (string name in new[] { "rocks", "setting", "health", "mountains", "boxes", "truck", "mystic", "van", "picture", "oil", "repair", "superjump", "tree", "hand", "invulnerable", "ratings" })
		{
			bool touched = name == "mystic" || name == "ratings";
			// Only mystic and ratings get a thin box. Ratings sits at z 0.5, behind mystic at z 0,
			// so mystic is met first where the two overlap. The other 14 pictures have no
			// collider.
			GameObject picture = Make(name, 0, 0.5f, name == "ratings" ? 0.5f : 0, panel.transform, touched ? new Vector3(1, 0.6f, 0.01f) : (Vector3?)null, null, typeof(Renderer));
			// Each picture goes into the TipsMain field with the same name, so TipsMain needs a
			// public GameObject field for every name in the list.
			typeof(TipsMain).GetField(name).SetValue(tips, picture);
		}
		Make("Ok", -1, -1.5f, 0, panel.transform, new Vector3(0.4f, 0.3f, 0.1f));
		Make("Next", 1, -1.5f, 0, panel.transform, new Vector3(0.4f, 0.3f, 0.1f));
		foreach (string name in new[] { "title", "labels", "body" })
		{
			// title gets the tips flag and labels gets the buttons flag; body gets neither and
			// keeps both false.
			Tips text = Make(name, 0, 0, 0, panel.transform, null, null, typeof(GUIText), typeof(Tips)).GetComponent<Tips>();
			text.font1 = Art<Font>("font1");
			text.fontHD = Art<Font>("fontHD");
			text.tips = name == "title";
			text.buttons = name == "labels";
		}
		return panel;
	}

	// The tap-to-start screen: StartRace on a touchable object, and KeyboardCall.
	static void StartLevel()
	{
		MainCamera(0, 0, -10);
		// The 4 × 3 box at the origin fills the view of the camera ten units back, so a tap almost
		// anywhere on the screen hits it.
		Make("start", 0, 0, 0, null, new Vector3(4, 3, 0.1f), null, typeof(StartRace)).GetComponent<StartRace>().loadingTex1 = LoadingControls();
		Make("keyboard", 0, 0, 0, null, null, null, typeof(KeyboardCall));
	}
}
