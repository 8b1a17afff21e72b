/*
 * Drives the example through its main menu, its start screen (launched with the "Start" argument)
 * and its name entry, and asserts on the printed output. Each test feeds one semicolon-separated
 * script of commands such as tap, click, wait, prefs and show. Shows splits that output so index 0
 * is everything before the first show and index 1 starts at it; Line picks an object's line from
 * one piece and returns an empty string when the object is absent. Reusing one Game, or writing
 * values with Prefs first, makes a launch see saved preferences.
 */
using Xunit;
using static Game;

public class MainMenuTests
{
	[Fact]
	public void M1_first_launch_saves_defaults_starts_music_once_and_shows_the_boy()
	{
		// A fresh folder holds no saved preferences, so this is a first launch; the prefs output
		// comes before the show.
		string output = new Game().Play("prefs; show");
		Assert.Contains("controls = 1", output);
		Assert.Contains("hard = 1", output);
		Assert.Contains("sound = 1", output);
		Assert.Contains("MusicOn = 1", output);
		Assert.DoesNotContain("tips", output);
		// Exactly one line in the whole output starts with the music clone's name, so a single
		// music object exists.
		Assert.Single(output.Split('\n'), l => l.StartsWith("  music(Clone)"));
		Assert.Contains("sound gn at 0.80", Line(output, "music(Clone)"));
		// Boy plays car and Girl stay, so with nothing chosen the boy is the driver.
		Assert.Contains("animation car", Line(output, "Boy"));
		Assert.Contains("animation stay", Line(output, "Girl"));
		Assert.Contains("field of view 31.5", Line(output, "Main Camera"));
	}

	[Fact]
	public void M2_start_race_shows_loading_pictures_saves_tips_and_loads_the_race()
	{
		// With the default controls (1, per M1) the loading picture carries acceleSwipe; tips = 1
		// appears only after a race is started, unlike M1.
		string output = new Game().Play("tap startR; prefs");
		Assert.Contains("loading TownRace over: loadingTex1(Clone) acceleSwipe, loading(Clone) loading", output);
		Assert.Contains("level loaded: TownRace", output);
		Assert.Contains("tips = 1", output);
		// A mouse click on the same button gives the same loading line as a touch.
		Assert.Contains("loading TownRace over: loadingTex1(Clone) acceleSwipe", new Game().Play("click startR"));
	}

	[Fact]
	public void M3_choose_a_driver_who_then_drives_the_race()
	{
		// Show 1 follows the characters tap, show 2 the girl tap; the last show is two seconds
		// into the race, where the lowercase girl and boy lines tell which driver is drawn.
		string output = new Game().Play("tap characters; show; tap girl; show; tap startR; wait 2; show");
		Assert.Contains("animation characters", Line(output, "menu", 1));
		Assert.Contains("animation select", Line(output, "Girl", 1));
		Assert.Contains("animation charactersBk", Line(output, "menu", 2));
		Assert.Contains("animation car", Line(output, "Girl", 2));
		Assert.Contains("renderer on", Line(output, "girl"));
		Assert.Contains("renderer off", Line(output, "boy"));
		// Picking kido flips the two renderers, so kido selects the boy.
		output = new Game().Play("tap characters; tap kido; tap startR; wait 2; show");
		Assert.Contains("renderer on", Line(output, "boy"));
		Assert.Contains("renderer off", Line(output, "girl"));
	}

	[Fact]
	public void M4_sound_and_music_toggles()
	{
		string output = new Game().Play("tap audioOn; tap musicOn; prefs; show; tap audioOn; tap musicOn; prefs; show");
		// prefs[0] runs up to the first show and holds the first prefs output; prefs[1] runs from
		// the first show to the second and holds the second.
		string[] prefs = Shows(output);
		Assert.Contains("sound = 0", prefs[0]);
		Assert.Contains("MusicOn = 0", prefs[0]);
		Assert.Contains("renderer off", Line(output, "audioOn", 1));
		// The music clone stays; only its volume reads 0.00 instead of 0.80.
		Assert.Contains("sound gn at 0.00", Line(output, "music(Clone)", 1));
		Assert.Contains("sound = 1", prefs[1]);
		Assert.Contains("MusicOn = 1", prefs[1]);
		Assert.Contains("renderer on", Line(output, "audioOn", 2));
		Assert.Contains("sound gn at 0.80", Line(output, "music(Clone)", 2));
	}

	[Fact]
	public void M5_difficulty_cycles_and_sets_the_race_speed()
	{
		string output = new Game().Play("tap normal; prefs; tap hard; prefs; tap easy; prefs");
		// [^$] matches any character, newlines included, so this checks order: normal saves 2,
		// then hard 0, then easy 1.
		Assert.Matches("hard = 2[^$]*hard = 0[^$]*hard = 1", output);
		// Each seeded level starts the race directly; after 3 s the time grows with it: 0 gives
		// 4.00, 1 gives 5.07, 2 gives 6.46.
		foreach (var (hard, time) in new[] { (0, "4.00"), (1, "5.07"), (2, "6.46") })
			Assert.Contains("time " + time, new Game().Prefs(("hard", hard)).Play("wait 3; show", "TownRace"));
	}

	[Fact]
	public void M6_control_scheme_is_saved_and_its_help_shows_until_a_touch_or_5_seconds()
	{
		// Shows 1 to 4 come right after choosing vbuttonsSw, 5.5 s later, 0.3 s after choosing
		// vbuttonsTap, and 1.5 s after tapping exit while that help is up.
		string output = new Game().Play("tap vbuttonsSw; show; prefs; wait 5.5; show; tap vbuttonsTap; wait 0.3; show; prefs; tap exit; wait 1.5; show");
		Assert.Contains("picture vbuttonsSw", Line(output, "controlsHelp(Clone)", 1));
		Assert.Contains("controls = 2", output);
		// An empty line means the help object is gone once more than 5 s have passed.
		Assert.Equal("", Line(output, "controlsHelp(Clone)", 2));
		Assert.Contains("picture vbuttonsTap", Line(output, "controlsHelp(Clone)", 3));
		Assert.Contains("controls = 4", output);
		// The exit tap only closes the help, so the application does not quit.
		Assert.DoesNotContain("application quit", output);
		Assert.Equal("", Line(output, "controlsHelp(Clone)", 4));
	}

	[Fact]
	public void M7_settings_panel_opens_and_closes_by_touch_or_click()
	{
		string output = new Game().Play("tap settings; show; tap backStt; show; click settings; show; click backStt; show");
		Assert.Contains("animation setting", Line(output, "menu", 1));
		Assert.Contains("animation settingBk", Line(output, "menu", 2));
		Assert.Contains("animation setting", Line(output, "menu", 3));
		Assert.Contains("animation settingBk", Line(output, "menu", 4));
	}

	[Fact]
	public void M8_high_scores_show_the_saved_table_and_reset_to_zero()
	{
		var game = new Game().Prefs(("first", 900), ("second", 700), ("third", 500), ("fourth", 300), ("fifth", 100),
			("1stPlayer Name", "Ann"), ("2ndPlayer Name", "Bob"), ("3rdPlayer Name", "Cy"), ("4thPlayer Name", "Di"), ("5thPlayer Name", "Ed"));
		// Show 1 has the table after a second, show 2 follows the backChar01 tap, show 3 the
		// reset.
		string output = game.Play("tap scores; wait 1; show; tap backChar01; show; tap ResetSc; wait 1; show; prefs");
		Assert.Contains("text \"Ann  900\"", Line(output, "pos1", 1));
		Assert.Contains("text \"Cy  500\"", Line(output, "pos3", 1));
		Assert.Contains("text \"Ed  100\"", Line(output, "pos5", 1));
		Assert.Equal("", Line(output, "pos1", 2));
		Assert.Contains("text \"    0\"", Line(output, "pos1", 3));
		Assert.Contains("first = 0", output);
	}

	[Fact]
	public void M9_credits_scroll_and_close_by_touch_or_after_25_seconds()
	{
		// Shows 1 to 4: credits just opened, one second later, after a touch closes them, and
		// after 25.5 s untouched.
		string output = new Game().Play("tap buttons00; show; wait 1; show; tap exit; wait 1.5; show; tap buttons00; wait 25.5; show");
		Assert.Contains("picture CreditsIm", Line(output, "credits(Clone)", 1));
		Assert.Contains("text \"Credits:", Line(output, "creditsText(Clone)", 1));
		// The text's Y grows between the first two shows, so it scrolls.
		Assert.True(Y(Line(output, "creditsText(Clone)", 2)) > Y(Line(output, "creditsText(Clone)", 1)));
		Assert.Equal("", Line(output, "credits(Clone)", 3));
		Assert.DoesNotContain("application quit", output);
		Assert.Equal("", Line(output, "credits(Clone)", 4));
	}

	[Fact]
	public void M10_tips_panel_on_a_later_launch_steps_holds_the_menu_and_opens_store_links()
	{
		var game = new Game();
		// A first launch that starts a race shows no tips; the second Play in the same folder is a
		// later launch.
		Assert.DoesNotContain("tips(Clone)", game.Play("tap startR"));
		string output = game.Play("show; tap settings; tap Next; show; prefs");
		Assert.Contains("tips(Clone)", Line(output, "tips(Clone)", 1));
		Assert.Contains("renderer on", Line(output, "rocks", 1));
		// While tips are up, the settings tap starts no settings animation.
		Assert.DoesNotContain("animation setting", output);
		Assert.Contains("text \"You can select\\ndifferent control", Line(output, "body", 2));
		Assert.Contains("renderer on", Line(output, "setting", 2));
		Assert.Contains("tip = 2", output);
		// From tip 13 each Next steps one tip, reaching the mystic link and then the ratings link;
		// Ok closes the panel so settings works again.
		output = game.Prefs(("tip", 13)).Play("tap Next; tap mystic; tap Next; tap ratings; tap Ok; tap settings; show");
		Assert.Matches("URL opened: http://[^\n]*id428464912[^$]*URL opened: http://[^\n]*id448877524", output);
		Assert.Equal("", Line(output, "tips(Clone)"));
		Assert.Contains("animation setting", Line(output, "menu"));
	}

	[Fact]
	public void M11_exit_quits_the_application()
	{
		string output = new Game().Play("tap exit; show");
		Assert.Contains("application quit", output);
		// A single piece means no show was printed, because the program quit first.
		Assert.Single(Shows(output));
	}

	[Fact]
	public void M12_banner_is_placed_at_its_fractions_of_the_screen()
	{
		string output = new Game().Play("show; screen 960 640; wait 0.1; show");
		// The four numbers double with the screen: at 960 by 640, 528 is 0.55 of the width and 352
		// is 0.55 of the height.
		Assert.Contains("at (264, 176, 264, 176)", Line(output, "banners", 1));
		Assert.Contains("at (528, 352, 528, 352)", Line(output, "banners", 2));
	}

	[Fact]
	public void M13_flyover_camera_glides_over_the_ground_in_its_height_band()
	{
		// After 4 s the flyover camera must sit between X 14 and 16 and inside its Y band.
		string output = new Game().Play("wait 4; show");
		string camera = Line(output, "Flyover Camera");
		Assert.InRange(X(camera), 14, 16);
		Assert.InRange(Y(camera), 0.45f, 0.53f);
		Assert.Contains("sound flyover", camera);
	}

	[Fact]
	public void S1_first_tap_or_click_on_the_start_screen_loads_the_race()
	{
		// The Start argument opens the start screen; with controls 2 the loading picture carries
		// vbuttonsSw instead of acceleSwipe.
		Assert.Contains("loading TownRace over: loadingTex1(Clone) vbuttonsSw", new Game().Prefs(("controls", 2)).Play("tap start", "Start"));
		string output = new Game().Play("click start", "Start");
		// A click loads the race exactly once.
		Assert.Single(output.Split('\n'), l => l.StartsWith("level loaded: TownRace"));
	}

	[Fact]
	public void S2_name_entry_saves_the_typed_name()
	{
		string output = new Game().Play("type Alex; prefs", "Start");
		Assert.Contains("PlayerName = Alex", output);
		Assert.Contains("print: User input is: Alex", output);
	}

	[Fact]
	public void Menu_rules_later_launch_keeps_settings_and_tips_wrap_past_15()
	{
		// MusicOn saved as 0 reads 1 after launch, while controls and hard keep their saved
		// values.
		var game = new Game().Prefs(("controls", 3), ("hard", 2), ("tips", 1), ("tip", 15), ("MusicOn", 0));
		string output = game.Play("prefs; tap Next; show; prefs");
		Assert.Contains("controls = 3", output);
		Assert.Contains("hard = 2", output);
		Assert.Contains("MusicOn = 1", output);
		// Tip 15 plus one Next saves 16 and shows the rocks tip, the same one M10's first panel
		// shows.
		Assert.Contains("tip = 16", output);
		Assert.Contains("text \"You can hit\\nthe Rocks", Line(output, "body"));
		Assert.Contains("renderer on", Line(output, "rocks"));
	}
}
