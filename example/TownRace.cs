// The TownRace level: a side view of the car on a road along x. The carrier (MoveTown) scrolls on
// -x and holds every spawned piece; the spawners stand a few units ahead of the car on +x. The lane
// runs along z: obstacles sit left (z -0.25), in the middle (0) or right (0.18).
using System;
using UnityEngine;

public static partial class Levels
{
	/// <summary>
	/// These values are used as the z of a piece's collider centre (see Piece); the piece's root
	/// stays on the road's axis, and only its trigger box moves into the lane.
	/// </summary>
	const float Left = -0.25f, Middle = 0, Right = 0.18f;

	// An obstacle, pickup or piece: a root with its script and a trigger box placed by its centre.
	static GameObject Piece(string name, float lane, string tag, params Type[] parts)
	{
		// Every piece shares one trigger box size, 0.12 along x, 0.3 high and 0.14 across the
		// lane.
		GameObject go = Prefab(Make(name, 0, 0, 0, null, new Vector3(0.12f, 0.3f, 0.14f), tag, parts));
		go.collider.isTrigger = true;
		((BoxCollider)go.collider).center = new Vector3(0, 0, lane);
		return go;
	}

	/// <summary>
	/// A fixed-text template; it is used for the +10 and -10 popups and for the empty keyboard
	/// text.
	/// </summary>
	static GameObject Text(string name, string text)
	{
		GameObject go = Prefab(Make(name, 0, 0, 0, null, null, null, typeof(GUIText)));
		go.guiText.text = text;
		return go;
	}

	/// <summary>
	/// Gives the same AbilityInfo template with its two fonts; the flags pick its role: mountain
	/// for the mountain warning, pause for the pause panel, neither for pickups.
	/// </summary>
	static GameObject Info(string name, bool mountain, bool pause)
	{
		GameObject go = Prefab(Make(name, 0, 0, 0, null, null, null, typeof(GUIText), typeof(AbilityInfo)));
		AbilityInfo info = go.GetComponent<AbilityInfo>();
		info.font1 = Art<Font>("font1");
		info.fontHD = Art<Font>("fontHD");
		info.mountain = mountain;
		info.pause1 = pause;
		return go;
	}

	static GameObject Crashing(string name, float lane, bool leftSide, string tag = null)
	{
		GameObject go = Piece(name, lane, tag, typeof(Crash));
		go.GetComponent<Crash>().leftSide = leftSide;
		return go;
	}

	/// <summary>
	/// leftSide is taken from the lane's sign, so Left (-0.25) gives true and both Middle (0) and
	/// Right (0.18) give false.
	/// </summary>
	static GameObject Small(string name, float lane, bool addPoints, GameObject plus, GameObject minus)
	{
		GameObject go = Piece(name, lane, null, typeof(AudioSource), typeof(Manotazo));
		Manotazo m = go.GetComponent<Manotazo>();
		m.addPoints = addPoints;
		m.leftSide = lane < 0;
		m.bonus = plus;
		m.bonusMinus = minus;
		m.CrashSound = Art<AudioClip>("hitSound");
		return go;
	}

	static GameObject Pickup(string name, GameObject info, GameObject plus)
	{
		// Every pickup lies in the middle lane. Its kind is read from its name, so only "repair",
		// "springs" and "shield" turn on a flag; any other name leaves all three false.
		GameObject go = Piece(name, Middle, null, typeof(Renderer), typeof(AudioSource), typeof(destroyInside), typeof(bonus));
		bonus b = go.GetComponent<bonus>();
		b.repair = name == "repair";
		b.springs = name == "springs";
		b.parachoques = name == "shield";
		b.abilityInfo = info;
		b.gu = plus;
		b.AbilitySound = Art<AudioClip>("abilitySound");
		return go;
	}

	// A house piece of the chain, one unit long, with the DecoCreator at its far end; the
	// mountain's pieces are moved to z -1.53 by TriggerHouse, so their road lies at local z 1.53.
	static GameObject House(string name, float road = 0, Transform parent = null, float x = 0)
	{
		// With no parent the piece becomes a template. With a parent (only startGeo here) it is
		// placed x units along that parent and stays in the level.
		GameObject go = Make(name, x, 0, 0, parent);
		if (parent == null) Prefab(go);
		// The DecoCreator trigger sits at local x 1, the far end of the one-unit piece, and at the
		// piece's road z, so the car's side of the road meets it as the piece scrolls past.
		Make("DecoCreator", 1, 0, road, go.transform, new Vector3(0.05f, 0.1f, 0.1f), "DecoCreator").collider.isTrigger = true;
		return go;
	}

	static GameObject Mountain(string name, GameObject parachute)
	{
		GameObject go = House(name, 1.53f);
		// Two falling edges flank the mountain road at z 1.53 - 0.65 = 0.88 and 1.53 + 0.65 =
		// 2.18. Each is centred at x 0.5 and one unit long, so it covers the whole piece. Touching
		// one gives a Crash with fall set and the parachute to show.
		foreach (float edge in new[] { -0.65f, 0.65f })
		{
			GameObject fall = Make("edge", 0.5f, 0, 1.53f + edge, go.transform, new Vector3(1, 0.3f, 0.1f), null, typeof(Crash));
			fall.collider.isTrigger = true;
			fall.GetComponent<Crash>().fall = true;
			fall.GetComponent<Crash>().paracaObj = parachute;
		}
		return go;
	}

	static GameObject Buttons(string name, Transform cam, params string[] names)
	{
		GameObject set = Prefab(Make(name, 0, 0, 0));
		foreach (string button in names)
		{
			// Screen spots in camera space, half a unit ahead: left at x -0.35, right at -0.2,
			// crouch at 0.2, and jump and hand both at 0.35, with hand raised to y 0 and the rest
			// at y -0.2.
			Vector3 at = new Vector3(button == "left" ? -0.35f : button == "right" ? -0.2f : button == "crouch" ? 0.2f : 0.35f, button == "hand" ? 0 : -0.2f, 0.5f);
			// Converted with the camera's position and rotation as they are now, so the camera
			// must already be placed and tilted before Buttons is called.
			at = cam.TransformPoint(at);
			// The world point is used as a local position under the set; that gives the same spot
			// only because the set sits at the origin with no rotation.
			GameObject go = Make(button, at.x, at.y, at.z, set.transform, new Vector3(0.08f, 0.08f, 0.08f), null, typeof(Renderer), typeof(VControls));
			VControls v = go.GetComponent<VControls>();
			// At most one flag is set per button; "right" gets none of them, which leaves leftMove
			// false.
			v.leftMove = button == "left";
			v.jump = button == "jump";
			v.crouch = button == "crouch";
			v.hand = button == "hand";
			v.handNormal = Art<Texture>("handNormal");
			v.handPush = Art<Texture>("handPush");
		}
		return set;
	}

	static void TownRaceLevel()
	{
		// The camera stands beside the road and looks across it and down.
		GameObject cam = MainCamera(1.13f, 1.21f, -0.93f);
		// Pitched 45 degrees about x, so from beside the road at z -0.93 and height 1.21 it looks
		// along +z and down onto the lanes.
		cam.transform.rotation = Quaternion.Euler(45, 0, 0);
		cam.AddComponent<CamRotation>();
		CamFade fade = cam.AddComponent<CamFade>();
		// pointScreen is a child one unit in front of the camera, so it follows the camera.
		fade.pointScreen = Make("pointScreen", 0, 0, 1, cam.transform).transform;
		fade.screenObject = Prefab(Make("fade", 0, 0, 0, null, null, null, typeof(Animation)));
		fade.yourScore = Prefab(Make("yourScore", 0, 0, 0, null, null, null, typeof(GUIText), typeof(Score)));
		fade.yourName = Prefab(Make("yourName", 0, 0, 0, null, null, null, typeof(GUIText), typeof(Score)));
		fade.yourName.GetComponent<Score>().yourName = true;
		foreach (GameObject score in new[] { fade.yourScore, fade.yourName })
		{
			score.GetComponent<Score>().lowFont = Art<Font>("lowFont");
			score.GetComponent<Score>().HDFont = Art<Font>("HDFont");
		}
		GameObject loadingTex1 = LoadingControls();
		// The end panel is a template holding three boxed children: RaceAgain at x -0.25, MainMenu
		// at x 0.25 and an unscripted yourName box above them.
		GameObject end = Prefab(Make("end", 0, 0, 0, null, null, null, typeof(RaceAgain)));
		RaceAgain again = end.GetComponent<RaceAgain>();
		again.scoreChart = ScoreChart();
		again.loadKeyb = Text("keyboardText", "");
		again.loadingTex1 = loadingTex1;
		Make("RaceAgain", -0.25f, -0.15f, 0, end.transform, new Vector3(0.15f, 0.08f, 0.02f), null, typeof(ButtonsComputer)).GetComponent<ButtonsComputer>().raceAgain = true;
		ButtonsComputer menu = Make("MainMenu", 0.25f, -0.15f, 0, end.transform, new Vector3(0.15f, 0.08f, 0.02f), null, typeof(ButtonsComputer)).GetComponent<ButtonsComputer>();
		menu.mainMenu = true;
		// The MainMenu button and RaceAgain share the one loading picture made above.
		menu.loadingTex1 = loadingTex1;
		Make("yourName", 0, 0.1f, 0, end.transform, new Vector3(0.15f, 0.08f, 0.02f));
		fade.buttons = end;

		// The car, with the driver figures, the part that meets obstacles (Hit), the wheels and the shield.
		GameObject car = Make("car", 0, -0.005f, 0, null, new Vector3(0.3f, 0.2f, 0.12f), "Car", typeof(Rigidbody), typeof(Animation), typeof(AudioSource), typeof(CarControl));
		// Kinematic, so the car moves only by script and physics forces do not move it.
		car.rigidbody.isKinematic = true;
		CarControl control = car.GetComponent<CarControl>();
		control.OnComputer = computer;
		control.carBody = Make("carBody", 0, 0, 0, car.transform, null, null, typeof(Renderer));
		control.boy = Make("boy", 0, 0.1f, 0, car.transform, null, null, typeof(Renderer));
		control.girl = Make("girl", 0, 0.1f, 0, car.transform, null, null, typeof(Renderer));
		// The Hit box is smaller than the car's own box (0.15 × 0.2 × 0.1 against 0.3 × 0.2 ×
		// 0.12), so obstacles meet a tighter shape than the car's collider.
		Make("hit", 0, 0, 0, car.transform, new Vector3(0.15f, 0.2f, 0.1f), "Hit");
		Make("wheelFront", 0.1f, 0, 0, car.transform, null, null, typeof(WheelTurn));
		// The wheels sit 0.1 before and behind the centre; only the back one is reversed.
		Make("wheelBack", -0.1f, 0, 0, car.transform, null, null, typeof(WheelTurn)).GetComponent<WheelTurn>().reverse = true;
		GameObject shield = Make("shield", 0, 0, 0, car.transform, null, null, typeof(Renderer), typeof(AudioSource), typeof(BlinkAbility));
		BlinkAbility blink = shield.GetComponent<BlinkAbility>();
		blink.jumpCloak = Prefab(Make("cloak", 0, 0, 0, null, null, null, typeof(Renderer)));
		blink.carrier = car;
		blink.cloakPosition = control.carBody;
		blink.AbilitySound = Art<AudioClip>("alarm");
		control.springGeo = Prefab(Make("springGeo", 0, 0, 0, null, null, null, typeof(Renderer)));
		control.parachoques = Prefab(Make("parachoques", 0, 0, 0, null, null, null, typeof(Renderer)));
		control.particleSplash = Prefab(Make("particleSplash", 0, 0, 0));
		// Each clip is named after the CarControl field it fills, found by reflection, so a name
		// missing from CarControl makes SetValue throw.
		foreach (string clip in new[] { "Boing", "Punch", "JumpSound", "CrouchSound", "CrashSound", "RollingSound" })
			typeof(CarControl).GetField(clip).SetValue(control, Art<AudioClip>(clip));

		// The carrier and the first house piece, whose DecoCreator starts the chain at once.
		Transform carrier = Make("town", 0, 0, 0, null, null, null, typeof(MoveTown)).transform;
		// These two popups and the one abilityInfo panel are shared by every small piece and
		// pickup below.
		GameObject plus = Text("plus10", "+10"), minus = Text("minus10", "-10");
		GameObject info = Info("abilityInfo", false, false);
		GameObject parachute = Prefab(Make("parachute", 0, 0, 0, null, null, null, typeof(Renderer)));

		// The road spawner stands at x 5, and the obstacle and furniture spawners at 3 and 4, all
		// ahead of the car on +x.
		road roads = Make("road", 5, 0, 0, null, null, null, typeof(road)).GetComponent<road>();
		roads.carrier = carrier;
		roads.House01 = Prefab(Make("road1", 0, 0, 0));
		roads.House02 = Prefab(Make("road2", 0, 0, 0));

		GameObject wall = Crashing("wall", Left, true), van = Crashing("van", Right, false), tree = Crashing("tree", Left, true);
		GameObject truck = Crashing("truck", Right, false, "Truck");
		((BoxCollider)truck.collider).size = new Vector3(3, 0.3f, 0.14f);
		van.AddComponent<Animation>();
		van.GetComponent<Crash>().animationEnabled = true;
		// Two templates share each name, "rock" and "box", and differ only in lane: rock in the
		// middle and on the left, box in the middle and on the right.
		GameObject rock = Small("rock", Middle, false, plus, minus), box = Small("box", Middle, true, plus, minus);
		GameObject rockLeft = Small("rock", Left, false, plus, minus), boxRight = Small("box", Right, true, plus, minus);
		GameObject oil = Piece("oil", Middle, null, typeof(ParticleEmitter), typeof(OilSplash));
		GameObject ramp = Piece("ramp", Middle, null, typeof(AudioSource), typeof(DoubleJump));
		DoubleJump jump = ramp.GetComponent<DoubleJump>();
		jump.repair = Pickup("repair", info, plus);
		jump.springs = Pickup("springs", info, plus);
		jump.shield = Pickup("shield", info, plus);
		jump.JumpSound = Art<AudioClip>("rampSound");
		// An empty template with no collider, used wherever a sequence asks for nothing.
		GameObject gap = Prefab(Make("gap", 0, 0, 0));

		Obstacles obstacles = Make("obstacles", 3, 0, 0, null, null, null, typeof(Obstacles)).GetComponent<Obstacles>();
		obstacles.carrier = carrier;
		GameObject[] houses = { wall, van, tree, truck, rock, box, oil, ramp, rockLeft, boxRight, gap, gap, gap, gap, gap };
		// Field names are built with two digits, so index 0 fills House01 and index 14 fills
		// House15; House11 to House15 all get the gap.
		for (int i = 0; i < houses.Length; i++) typeof(Obstacles).GetField("House" + (i + 1).ToString("00")).SetValue(obstacles, houses[i]);
		// 1 wall, 2 van, 3 tree, 4 truck, 5 rock, 6 box, 7 oil, 8 ramp, 9 rock (left), 10 box (right), 11 nothing.
		obstacles.arraySeq = new[] { 11, 11, 8, 11, 5, 2, 11, 7, 11, 6, 4, 10, 9, 8, 11, 3, 10, 11, 8, 11, 1, 11, 2, 8, 11, 4, 11, 9, 11, 8, 3, 11, 10, 11, 1, 11 };
		// Both sequences have 36 entries. The bridge one uses only 2, 4, 8, 10 and 11, so no piece
		// in the left lane appears on the bridge.
		obstacles.BridgeSeq = new[] { 11, 11, 8, 11, 2, 11, 10, 11, 8, 11, 2, 11, 10, 11, 8, 11, 2, 11, 10, 4, 8, 11, 2, 11, 10, 11, 8, 11, 2, 11, 10, 11, 8, 11, 2, 11 };

		GameObject[] furniture = { Prefab(Make("lamp", 0, 0, 0)), Prefab(Make("bench", 0, 0, 0)), Prefab(Make("bin", 0, 0, 0)) };
		foreach (float side in new[] { 0.6f, -0.6f })
		{
			UrbanFurniture f = Make("furniture", 4, 0, side, null, null, null, typeof(UrbanFurniture)).GetComponent<UrbanFurniture>();
			f.carrier = carrier;
			f.mirror = side < 0;
			// Fields House01 to House12 get furniture[i % 3], so i = 1 gives the bench, 2 the bin,
			// 3 the lamp, and the cycle repeats four times. The spawner on the negative z side is
			// the mirrored one.
			for (int i = 1; i <= 12; i++) typeof(UrbanFurniture).GetField("House" + i.ToString("00")).SetValue(f, furniture[i % 3]);
		}

		// The trigger is thin along the road (0.1) and 4 wide across it, so anything on the road
		// passes through it at x 6.
		TriggerHouse houseMaker = Make("houses", 6, 0, 0, null, new Vector3(0.1f, 1, 4), null, typeof(TriggerHouse)).GetComponent<TriggerHouse>();
		houseMaker.collider.isTrigger = true;
		houseMaker.carrier = carrier;
		// startGeo is placed at x 5 on the carrier, which puts its DecoCreator at x 5 + 1 = 6,
		// inside the houses trigger from the start.
		houseMaker.startGeo = House("startGeo", 0, carrier, 5);
		houseMaker.House01 = House("house1");
		houseMaker.House02 = House("house2");
		houseMaker.House03 = House("house3");
		houseMaker.House04 = House("house4");
		foreach (string name in new[] { "CrossRoad", "CrossRoad1" })
		{
			GameObject cross = House(name);
			cross.AddComponent<BoxCollider>().isTrigger = true;
			((BoxCollider)cross.collider).center = new Vector3(0.5f, 0, 0);
			((BoxCollider)cross.collider).size = new Vector3(1, 0.1f, 1.2f);
			cross.AddComponent<RemoveCross>();
			typeof(TriggerHouse).GetField(name).SetValue(houseMaker, cross);
		}
		houseMaker.bridgeStart = House("bridgeStart");
		houseMaker.bridge = House("bridge");
		houseMaker.bridge1 = House("bridge1");
		houseMaker.bridgeEnd = House("bridgeEnd");
		houseMaker.garden = House("garden");
		houseMaker.mountainStart = Mountain("mountainStart", parachute);
		houseMaker.mountainClose = Mountain("mountainClose", parachute);
		houseMaker.mountainMed = Mountain("mountainMed", parachute);
		houseMaker.mountainFar = Mountain("mountainFar", parachute);
		houseMaker.mountainEnd = House("mountainEnd");
		// A trigger at the middle of the mountain's first piece, on its road at z 1.53, that shows
		// the mountain warning panel.
		GameObject warning = Make("info", 0.5f, 0, 1.53f, houseMaker.mountainStart.transform, new Vector3(0.2f, 0.3f, 1), null, typeof(bonus));
		warning.collider.isTrigger = true;
		warning.GetComponent<bonus>().info = true;
		warning.GetComponent<bonus>().abilityInfo = Info("mountainInfo", true, false);
		// mountainEnd is a plain piece with its road at z 0, so the end trigger sits at z 0, not
		// on the mountain's z 1.53.
		GameObject last = Make("end", 0.5f, 0, 0, houseMaker.mountainEnd.transform, new Vector3(0.2f, 0.3f, 1), null, typeof(bonus));
		last.collider.isTrigger = true;
		last.GetComponent<bonus>().end = true;
		houseMaker.gardenNumber = 3;
		houseMaker.mountainNumber = 35;

		MountainsObstacles rocks = Make("mountainObstacles", 6, 0, 0, null, new Vector3(0.1f, 1, 4), null, typeof(MountainsObstacles)).GetComponent<MountainsObstacles>();
		rocks.collider.isTrigger = true;
		rocks.carrier = carrier;
		rocks.obst1 = van;
		rocks.obst2 = tree;
		rocks.obst3 = wall;
		rocks.obst4 = boxRight;
		rocks.obst5 = rockLeft;
		rocks.obst6 = gap;
		// Values 1 to 6 pick obst1 to obst6, so each 6 in the sequence is the gap.
		rocks.arraySeq = new[] { 6, 1, 6, 2, 4, 6, 3, 5, 6, 1 };
		Make("randomizer", 0, 0, 0, null, null, null, typeof(randomizer)).GetComponent<randomizer>().nums = new[] { 0, 1, 2, 3, 2, 1, 3, 2, 1, 2, 3, 1, 2, 3, 1, 2, 4, 4 };

		foreach (bool left in new[] { true, false })
		{
			// The barriers run 20 units along the road at height 0.02; barrierLeft stands at z
			// 0.93 and barrierRight at z -0.93.
			movebarriers barrier = Make(left ? "barrierLeft" : "barrierRight", 0, 0.02f, left ? 0.93f : -0.93f, null, new Vector3(20, 0.1f, 0.05f), null, typeof(movebarriers)).GetComponent<movebarriers>();
			barrier.barrierLeft = left;
			barrier.barrierRight = !left;
		}

		// The HUD: dials, needle, frame counter, pause and menu buttons, the scheme's buttons, help and loading pictures.
		health dials = Make("health", 0, 0, 0, null, null, null, typeof(Animation), typeof(health)).GetComponent<health>();
		dials.unidad = Make("unidad", 0, 0, 0);
		dials.decenas = Make("decenas", 0, 0, 0);
		dials.centenas = Make("centenas", 0, 0, 0);
		dials.moveTown = carrier.gameObject;
		dials.inicialUnidad = Make("inicialUnidad", 0, 0, 0).transform;
		Make("needle", 0, 0, 0, null, null, null, typeof(speedRot));
		Make("fps", 0, 0, 0, null, null, null, typeof(GUIText), typeof(fps));
		// The point at (0.35, 0.22), half a unit in front of the tilted camera, used for the pause
		// box.
		Vector3 at = cam.transform.TransformPoint(new Vector3(0.35f, 0.22f, 0.5f));
		Make("pause", at.x, at.y, at.z, null, new Vector3(0.08f, 0.08f, 0.08f), null, typeof(PauseHere)).GetComponent<PauseHere>().pause1 = Info("pause1", false, true);
		GameObject quit = Make("menuButton", 0, 1, 0, null, null, null, typeof(GUITexture), typeof(quit));
		// With the texture's position at (0, 1), the rectangle is (8, height - 48, 40, 40); on a
		// 480 × 320 screen that is (8, 272, 40, 40), a square near the top-left corner.
		quit.guiTexture.pixelInset = new Rect(8, -48, 40, 40);
		ControlSelector selector = Make("controls", 0, 0, 0, null, null, null, typeof(ControlSelector)).GetComponent<ControlSelector>();
		selector.acceleHit = Buttons("acceleHit", cam.transform, "jump", "crouch", "hand");
		selector.vButtonsSwipe = Buttons("vButtonsSwipe", cam.transform, "left", "right", "hand");
		selector.vButtonsHit = Buttons("vButtonsHit", cam.transform, "left", "right", "jump", "crouch", "hand");
		// The template flag is cleared so this help picture is part of the level itself; the next
		// line finds it by name to set begining.
		ControlsHelp("controlsHelp").isPrefab = false;
		GameObject.Find("controlsHelp").GetComponent<controlsHelp>().begining = true;
		Make("loadingTex", 0, 0, 0, null, null, null, typeof(GUITexture), typeof(loadingTex)).guiTexture.texture = Art<Texture2D>("loading");
	}
}
