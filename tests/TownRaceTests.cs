/*
 * Drives the race scene, mostly launched straight into it with the TownRace argument, and checks
 * steering, actions, obstacles, pickups, pausing, the end screen and the score table from the
 * printed shows. A show's moment is the sum of the waits before it: Go plus wait 7.7 is 13.7 s in.
 * Controls prefs 2 and 3 switch to on-screen buttons and --computer to keyboard keys; otherwise
 * tilt and swipe steer and act. Motion is read from the town's X, which falls while the race runs,
 * and lane position from the car's Z.
 */
using Xunit;
using static Game;

public class TownRaceTests
{
	// The help overlay holds the car for its first 5 s; the race is under way from 6 s on.
	const string Go = "wait 6; ";

	[Fact]
	public void R1_race_start_shows_the_schemes_help_loading_picture_buttons_and_driver()
	{
		// Shows fall at 1.5 s, at 3 s, and one second after the help is tapped away.
		string output = new Game().Prefs(("controls", 2)).Play("tap characters; tap girl; tap startR; wait 1.5; show; wait 1.5; show; tap controlsHelp; wait 1; show");
		Assert.Contains("loading TownRace over: loadingTex1(Clone) vbuttonsSw", output);
		Assert.Contains("picture vbuttonsSw", Line(output, "controlsHelp", 1));
		// The town's X doesn't change between 1.5 s and 3 s, so the help holds the car; once
		// tapped away, X falls.
		Assert.Equal(X(Line(output, "town", 1)), X(Line(output, "town", 2)));
		Assert.Equal("", Line(output, "controlsHelp", 3));
		Assert.True(X(Line(output, "town", 3)) < X(Line(output, "town", 2)));
		Assert.Contains("vButtonsSwipe(Clone)", output);
		Assert.Contains("animation Run", Line(output, "car", 3));
		Assert.Contains("renderer on", Line(output, "girl", 3));
		Assert.Contains("renderer off", Line(output, "boy", 3));
	}

	[Fact]
	public void R2_steering_by_tilt_buttons_and_keys_stays_within_the_town_lane()
	{
		// Tilt 1 for 2 s stops between 0.25 and 0.26, so Z is capped on that side; tilt -1 for 1 s
		// brings it back near 0, about 0.25 per second.
		string output = new Game().Play(Go + "tilt 1; wait 2; show; tilt -1; wait 1; show", "TownRace");
		Assert.InRange(Z(Line(output, "car", 1)), 0.25f, 0.26f);
		Assert.InRange(Z(Line(output, "car", 2)), -0.05f, 0.05f);
		// Holding left for 2 s stops near -0.345, the cap on the other side; 0.5 s of right then
		// raises Z by about 0.1 to 0.15.
		output = new Game().Prefs(("controls", 2)).Play(Go + "hold left 2; show; hold right 0.5; show", "TownRace");
		Assert.InRange(Z(Line(output, "car", 1)), -0.35f, -0.34f);
		Assert.InRange(Z(Line(output, "car", 2)), -0.25f, -0.2f);
		// With --computer the Vertical key axis steers: +1 matches tilt 1, and 0.5 s of -1 takes Z
		// from about 0.255 to between 0.1 and 0.16.
		output = new Game().Play(Go + "key Vertical 1 2; show; key Vertical -1 0.5; show", "TownRace", "--computer");
		Assert.InRange(Z(Line(output, "car", 1)), 0.25f, 0.26f);
		Assert.InRange(Z(Line(output, "car", 2)), 0.1f, 0.16f);
	}

	[Fact]
	public void R3_jump_crouch_and_punch_by_buttons_swipes_and_keys()
	{
		string output = new Game().Prefs(("controls", 3)).Play(Go + "hold jump 0.1; show; wait 1; hold crouch 0.1; show; wait 1.5; hold hand 0.1; show", "TownRace");
		Assert.Contains("animation Jump, sound JumpSound", Line(output, "car", 1));
		Assert.Contains("animation Crouch, sound CrouchSound", Line(output, "car", 2));
		Assert.Contains("animation Attack, sound Punch", Line(output, "car", 3));
		output = new Game().Play(Go + "swipe up; show; wait 1; swipe down; show", "TownRace");
		Assert.Contains("animation Jump, sound JumpSound", Line(output, "car", 1));
		Assert.Contains("animation Crouch, sound CrouchSound", Line(output, "car", 2));
		output = new Game().Play(Go + "key Jump 0.1; show; wait 1; key Fire2 0.1; show; wait 1.5; key Fire3 0.1; show", "TownRace", "--computer");
		Assert.Contains("animation Jump, sound JumpSound", Line(output, "car", 1));
		Assert.Contains("animation Crouch, sound CrouchSound", Line(output, "car", 2));
		Assert.Contains("animation Attack, sound Punch", Line(output, "car", 3));
		// A punch held through the first rock keeps the car punching, so the rock does no harm.
		output = new Game().Play(Go + "wait 4; key Fire3 3; show", "TownRace", "--computer");
		// R6 has the first rock cost health by 12.6 s; here Fire3 is held from 10 s to 13 s,
		// across it.
		Assert.Contains("animation full", Line(output, "health"));
		// The same check with the on-screen hand button under controls 3.
		output = new Game().Prefs(("controls", 3)).Play(Go + "wait 4; hold hand 3; show", "TownRace");
		Assert.Contains("animation full", Line(output, "health"));
	}

	[Fact]
	public void R4_town_scrolls_faster_and_faster_and_the_dials_needle_wheels_and_camera_turn()
	{
		string output = new Game().Play(Go + "show; wait 1; show; wait 20; show; wait 1; show", "TownRace");
		// early is how far the town moved in the first second after Go, late how far it moved in
		// one second 21 s later.
		float early = X(Line(output, "town", 1)) - X(Line(output, "town", 2)), late = X(Line(output, "town", 3)) - X(Line(output, "town", 4));
		Assert.InRange(early, 0.8f, 0.9f);
		Assert.True(late > early + 0.1f);
		// Each of these lines must show a rotation 28 s into the race.
		foreach (string turned in new[] { "unidad", "decenas", "needle", "wheelFront", "wheelBack", "Main Camera" })
			Assert.Contains("turned", Line(output, turned));
	}

	[Fact]
	public void R5_the_world_builds_road_obstacles_furniture_houses_bridge_and_mountain()
	{
		// Shows fall at 11, 21, 31, 41, 50 and 55 s; each piece is looked for anywhere in the
		// output.
		string output = new Game().Play(Go + "wait 5; show; wait 10; show; wait 10; show; wait 10; show; wait 9; show; wait 5; show", "TownRace");
		foreach (string piece in new[] { "road1(Clone)", "road2(Clone)", "ramp(Clone)", "van(Clone)", "house1(Clone)", "CrossRoad", "garden(Clone)", "bridgeStart(Clone)", "bridge(Clone)", "bridgeEnd(Clone)", "mountainStart(Clone)", "mountainFar(Clone)" })
			Assert.Contains("  " + piece, output);
		// A lamp at Z -0.60 has scale Z -1, so it is mirrored on that side.
		Assert.Matches(@"lamp\(Clone\) \([-\d.]+, 0.00, -0.60\), scale \(1.00, 1.00, -1.00\)", output);
		// This position is barrierLeft's on the bridge, as the rules test below checks.
		Assert.Contains("(0.00, 0.02, 0.85)", output);
		Assert.Contains("  barrierLeft (0.00, -0.70, 1.65)", output);
		Assert.Contains("  barrierRight (0.00, -0.70, -1.25)", output);
	}

	[Fact]
	public void R6_small_obstacles_cost_health_and_punching_them_scores()
	{
		// The rock, then the box in the middle; then a nudge left slides the oiled car into the left rock.
		string output = new Game().Play(Go + "wait 6.6; show; wait 5.8; show; wait 1; tilt -1; wait 0.04; tilt 0; wait 2.5; show", "TownRace");
		// Health steps from full to tres, dos and uno: the rock by 12.6 s, the box by 18.4 s, the
		// left rock by about 21.9 s after a 0.04 s nudge.
		Assert.Contains("animation tres", Line(output, "health", 1));
		Assert.Contains("animation dos", Line(output, "health", 2));
		Assert.Contains("animation uno", Line(output, "health", 3));
		Assert.Contains("animation CrashRight", Line(output, "car", 3));
		// Punches with the hand button at about 12 s and 17 s, each read 0.5 s later: the first
		// shows -10, the second +10, with health still full.
		output = new Game().Prefs(("controls", 3)).Play(Go + "wait 6; hold hand 0.1; wait 0.5; show; wait 4.5; hold hand 0.1; wait 0.5; show", "TownRace");
		Assert.Contains("text \"-10\"", Line(output, "minus10(Clone)", 1));
		Assert.Contains("text \"+10\"", Line(output, "plus10(Clone)", 2));
		Assert.Contains("animation full", Line(output, "health", 2));
	}

	[Fact]
	public void R7_crash_into_a_large_obstacle_ends_the_race_with_the_score_on_the_end_screen()
	{
		// Tilt 1 meets the van by 13.7 s; 3 s later the town's X hasn't moved and the end screen
		// has faded in.
		string output = new Game().Play(Go + "tilt 1; wait 7.7; show; wait 3; show; prefs", "TownRace");
		Assert.Contains("animation CrashLeft, sound CrashSound", Line(output, "car", 1));
		Assert.Contains("animation Activate", Line(output, "van(Clone)", 1));
		Assert.Equal(X(Line(output, "town", 1)), X(Line(output, "town", 2)));
		Assert.Contains("animation fadeOut", Line(output, "fade(Clone)", 2));
		Assert.Contains("text \"Your Score is 70\"", Line(output, "yourScore(Clone)", 2));
		// The 70 shown is also saved under score.
		Assert.Contains("score = 70", output);
	}

	[Fact]
	public void R8_oil_makes_the_car_slide_for_8_seconds()
	{
		// The oil is on screen at 17 s; 2 s of tilt -1 takes the car past -0.5, beyond R2's -0.345
		// cap, and the oil's Z matches the car's.
		string output = new Game().Play(Go + "wait 11; show; tilt -1; wait 2; show; wait 10; show", "TownRace");
		Assert.Contains("oil(Clone)", Line(output, "oil(Clone)", 1));
		Assert.True(Z(Line(output, "car", 2)) < -0.5f);
		// At 29 s, more than 8 s later, the car shows Right and the oil is gone.
		Assert.Contains("animation Right", Line(output, "car", 3));
		Assert.Equal(Z(Line(output, "car", 2)), Z(Line(output, "oil(Clone)", 2)));
		Assert.Equal("", Line(output, "oil(Clone)", 3));
	}

	[Fact]
	public void R9_ramp_double_jumps_and_its_pickups_repair_super_jump_and_shield()
	{
		// Shows fall at 10.5, 12, 21.9, 75.8 and 80.8 s.
		string output = new Game().Play(Go + "wait 4.5; show; wait 1.5; swipe up; show; wait 9.9; show; wait 53.9; show; wait 3; tilt -1; wait 2; show", "TownRace");
		Assert.Contains("animation DJump", Line(output, "car", 1));
		Assert.Contains("text \"Super Jump\"", Line(output, "abilityInfo(Clone)", 1));
		Assert.Contains("renderer on", Line(output, "shield", 1));
		Assert.Contains("animation SuperJump, sound Boing", Line(output, "car", 2));
		Assert.Contains("springGeo(Clone)", Shows(output)[2]);
		Assert.Contains("text \"Repared +1\"", Line(output, "abilityInfo(Clone)", 3));
		Assert.Contains("text \"Indestructible\"", Line(output, "abilityInfo(Clone)", 4));
		// After 2 s of tilt -1 at 80.8 s the car spins instead of ending the race, so no score
		// appears.
		Assert.Contains("animation spinRight", Line(output, "car", 5));
		Assert.Equal("", Line(output, "yourScore(Clone)", 5));
	}

	[Fact]
	public void R10_mountain_warns_and_running_off_its_road_is_a_fall()
	{
		// Shows at 48, 53 and 56 s: 5 s of tilt 1 on the mountain makes the car fall with a
		// parachute, and 3 s later the end screen shows a score.
		string output = new Game().Play(Go + "wait 42; show; tilt 1; wait 5; show; wait 3; show", "TownRace");
		Assert.Contains("text \"Stay on the road\"", output);
		Assert.Contains("animation fall", Line(output, "car", 2));
		Assert.Contains("parachute(Clone)", Line(output, "parachute(Clone)", 2));
		Assert.Contains("text \"Your Score is", Line(output, "yourScore(Clone)", 3));
	}

	[Fact]
	public void R11_pause_stops_the_car_dims_the_light_and_a_later_touch_resumes()
	{
		string output = new Game().Play(Go + "tap pause; show; wait 1; show; tap pause; wait 1; show; tap menuButton", "TownRace");
		// Shows[1] is taken right after the pause tap; Shows[3] follows the second tap and one
		// second.
		Assert.Contains("ambient light (0.35, 0.35, 0.35, 1.00)", Shows(output)[1]);
		Assert.Contains("text \"Paused\"", Line(output, "pause1(Clone)", 1));
		// The town's X is the same after a second of pause.
		Assert.Equal(X(Line(output, "town", 1)), X(Line(output, "town", 2)));
		Assert.Contains("ambient light (1.00, 1.00, 1.00, 1.00)", Shows(output)[3]);
		Assert.True(X(Line(output, "town", 3)) < X(Line(output, "town", 2)));
		// menuButton leaves the race for the main menu.
		Assert.Contains("level loaded: MainMenu", output);
	}

	[Fact]
	public void R12_the_score_enters_the_top_five_and_the_typed_name_is_cut_past_7_letters()
	{
		// The table holds 900 and 50; the tilt 1 crash scores 70 as in R7, which fits between
		// them.
		var game = new Game().Prefs(("first", 900), ("second", 50), ("1stPlayer Name", "Ann"), ("2ndPlayer Name", "Bob"), ("PlayerName", "Old"));
		string output = game.Play(Go + "tilt 1; wait 10; tap yourName; type Alexander; wait 1; show; prefs", "TownRace");
		// Alexander, 9 letters, is shown and saved as Alexa; Bob moves from second to third.
		Assert.Contains("text \"Alexa  70\"", Line(output, "pos2"));
		Assert.Contains("text \"Bob  50\"", Line(output, "pos3"));
		Assert.Contains("PlayerName = Alexa", output);
		Assert.Contains("2ndPlayer Name = Alexa", output);
	}

	[Fact]
	public void R13_race_again_resets_everything_and_a_new_race_runs()
	{
		// RaceAgain is tapped 10 s after tilting into the crash; 2 s later the end screen is gone,
		// health is full and the town's X is back between -2 and 0, then falling.
		string output = new Game().Play(Go + "tilt 1; wait 10; tilt 0; tap RaceAgain; wait 2; show; wait 1; show", "TownRace");
		Assert.Equal("", Line(output, "end(Clone)", 1));
		Assert.Contains("animation full", Line(output, "health", 1));
		Assert.True(X(Line(output, "town", 2)) < X(Line(output, "town", 1)));
		Assert.InRange(X(Line(output, "town", 1)), -2, 0);
		// The same by click, which also clears the score chart.
		output = new Game().Play(Go + "tilt 1; wait 10; click RaceAgain; wait 2; show", "TownRace");
		Assert.Equal("", Line(output, "end(Clone)"));
		Assert.Equal("", Line(output, "scoreChart(Clone)"));
		Assert.InRange(X(Line(output, "town")), -2, 0);
	}

	[Fact]
	public void R14_back_to_the_menu_keeps_the_music_playing_and_the_next_race_starts_at_full_health()
	{
		// Two small obstacles take the health down to "dos" before the crash.
		string output = new Game().Play("tap startR; " + Go + "wait 12.4; tilt 1; wait 10; tap MainMenu; wait 1; show; tilt 0; tap startR; wait 7; show");
		Assert.Contains("animation full", Line(output, "health", 2));
		// The menu load must come after the race load, so the search starts at the race load.
		Assert.Contains("level loaded: MainMenu", output.Substring(output.IndexOf("level loaded: TownRace")));
		// In show 1, back at the menu, there is exactly one music clone.
		Assert.Single(Shows(output)[1].Split('\n'), l => l.StartsWith("  music(Clone)"));
		Assert.Contains("sound gn", Line(output, "music(Clone)"));
		Assert.Contains("level loaded: MainMenu", new Game().Play(Go + "tilt 1; wait 10; click MainMenu", "TownRace"));
	}

	[Fact]
	public void R15_fps_counter_shows_the_mean_frame_rate()
	{
		// Seeded with hard 2, the first show reads exactly 30.00.
		Assert.Contains("text \"30.00\"", Line(new Game().Prefs(("hard", 2)).Play("show", "TownRace"), "fps"));
	}

	[Fact]
	public void R16_the_truck_clears_what_it_overlaps_and_pickups_vanish_after_a_side_crash()
	{
		// At 25 s CrossRoad1 sits at X of about 4; by 25.4 s the truck is there and CrossRoad1 is
		// not.
		string output = new Game().Play(Go + "wait 19; show; wait 0.4; show", "TownRace");
		Assert.InRange(X(Line(output, "CrossRoad1(Clone)", 1)), 3.5f, 4.5f);
		Assert.Contains("truck(Clone)", Shows(output)[2]);
		Assert.DoesNotContain("CrossRoad1(Clone)", Shows(output)[2]);
		// The first ramp's pickup is still ahead when the car meets the wall.
		output = new Game().Play("tap controlsHelp; tilt -1; wait 2.9; show; wait 0.7; show", "TownRace");
		Assert.Contains("animation CrashRight", Line(output, "car", 1));
		Assert.Contains("repair(Clone)", Shows(output)[1]);
		// 0.7 s later the repair pickup is gone while its ramp remains.
		Assert.DoesNotContain("repair(Clone)", Shows(output)[2]);
		Assert.Contains("ramp(Clone)", Shows(output)[2]);
	}

	[Fact]
	public void Race_rules_bridge_lane_limit_and_restart_or_a_new_race_resets_car_camera_score_and_fall()
	{
		// On the bridge from 25 s, 3 s of tilt -1 stops near -0.225, a tighter cap than the town's
		// -0.345.
		string output = new Game().Play(Go + "wait 19; tilt -1; wait 3; show; tilt 0", "TownRace");
		Assert.InRange(Z(Line(output, "car")), -0.231f, -0.22f);
		Assert.Contains("barrierLeft (0.00, 0.02, 0.85)", output);
		output = new Game().Play(Go + "tilt 1; wait 10; tilt 0; show; tap RaceAgain; show; tilt 1; wait 12; show", "TownRace");
		// The camera's turned value differs before and after RaceAgain only in its third
		// component, 0.003 then 0.001.
		Assert.Contains("turned (0.383, 0.000, 0.003, 0.924)", Line(output, "Main Camera", 1));
		Assert.Contains("turned (0.383, 0.000, 0.001, 0.924)", Line(output, "Main Camera", 2));
		// The car's Z equals 0 to 2 decimal places after RaceAgain.
		Assert.Equal(0, Z(Line(output, "car", 2)), 2);
		// The new race's crash again scores 70, so the earlier score isn't carried over.
		Assert.Contains("text \"Your Score is 70\"", Line(output, "yourScore(Clone)", 3));
		// Tilt -1 from 49.2 s for 8 s falls off the mountain; after going back through the menu, 8
		// s into the new race the town is past -2, no score shows and barrierLeft is at Z 0.93.
		output = new Game().Play(Go + "wait 43.2; tilt -1; wait 8; show; tilt 0; tap MainMenu; wait 1; tap startR; wait 8; show", "TownRace");
		Assert.Contains("animation fall", Line(output, "car", 1));
		Assert.True(X(Line(output, "town", 2)) < -2);
		Assert.Equal("", Line(output, "yourScore(Clone)", 2));
		Assert.Contains("(0.00, 0.02, 0.93)", Line(output, "barrierLeft", 2));
	}

	[Fact]
	public void Race_rules_a_tied_score_goes_below_and_names_up_to_7_letters_stay_whole()
	{
		var game = new Game().Prefs(("first", 70), ("second", 50), ("1stPlayer Name", "Ann"), ("2ndPlayer Name", "Bob"));
		string output = game.Play(Go + "tilt 1; wait 10; tap yourName; type Bernard; wait 1; show; prefs", "TownRace");
		// Ann's 70 ties the race's 70; Ann stays first, the new entry goes second and Bob third.
		Assert.Contains("text \"Ann  70\"", Line(output, "pos1"));
		Assert.Contains("text \"Bernard  70\"", Line(output, "pos2"));
		Assert.Contains("text \"Bob  50\"", Line(output, "pos3"));
		// Bernard, 7 letters, is saved whole.
		Assert.Contains("PlayerName = Bernard", output);
	}
}
