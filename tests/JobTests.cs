// One test for each thing the game does, through the start's scenes.
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>
/// Plays each main part of the game through the scenes Example lays out, from the menu intro to the
/// end panels and the score and drift counters. Each test builds its scene, steps frames with run,
/// taps or sends messages, then checks panels, labels, prefs or console text. The frame size passed
/// to run decides on which frame a timed change lands.
/// </summary>
public class JobTests : Scene
{
	[Fact]
	public void menu_intro ()
	{
		// The first one-second frame runs Awake and Start, and the clip's end event is then sent
		// by hand, as Main does.
		Animation_script intro = Example.menu ();
		car_slight_movement car = intro.ani_wheel.Mov;
		run (1, 1f);
		intro.gameObject.SendMessage ("animation_end");
		Assert.True (intro.Menu.activeSelf && intro.house_ad.activeSelf && !intro.black_fade.activeSelf);
		Assert.True (intro.ani_wheel.audio.isPlaying);
		// Eight more one-second frames turn the effect on and launch the car while it is still at
		// z 0. The ninth second moves it to 30.
		run (8, 1f);
		Assert.True (intro.ani_wheel.effect.activeSelf);
		Assert.True (car.launching);
		Assert.Equal (0f, car.Car.transform.position.z);
		run (1, 1f);
		Assert.Equal (30f, car.Car.transform.position.z);
		// At 0.01 s a frame, 91 frames bring the wheel to 1000 with the sway not yet started, and
		// it starts on the very next frame.
		run (91, 0.01f);
		Assert.Equal (1000f, intro.ani_wheel.rotation_speed);
		Assert.False (car.rotating);
		run (1, 0.01f);
		Assert.True (car.rotating);
		float low = 0, high = 0;
		for (int i = 0; i < 100; i++) {
			run (1, 0.01f);
			low = System.Math.Min (low, car.speed);
			high = System.Math.Max (high, car.speed);
		}
		Assert.Equal (-21f, low);
		Assert.Equal (21f, high);
	}

	[Fact]
	public void saved_progress ()
	{
		// start runs one frame, after which the prefs already hold lvl_num 1. The saves object
		// survives the load, and a second saves object reads back what save_progress stored.
		Save_score saves = start ();
		Assert.Equal (1, PlayerPrefs.GetInt ("lvl_num"));
		Application.LoadLevel ("levels");
		Assert.Same (saves.gameObject, GameObject.Find ("saves"));
		saves.stars = 7;
		saves.save_progress ();
		Assert.Equal (2, PlayerPrefs.GetInt ("lvl_num"));
		Save_score later = start ();
		Assert.Equal (2, later.lvl_num);
		Assert.Equal (7, later.stars);
	}

	[Fact]
	public void sound_toggle ()
	{
		Save_score saves = start ();
		select (saves);
		tap ("sound_btn");
		Assert.True (saves.mute && saves.audio.mute);
		tap ("sound_btn");
		Assert.False (saves.mute || saves.audio.mute);
	}

	[Fact]
	public void more_games ()
	{
		Save_score saves = start ();
		StringWriter written = console ();
		Example.levels (saves, 0).manager.more_fun ();
		Assert.Contains ("OpenURL: market://search?q=pub:", written.ToString ());
	}

	[Fact]
	public void level_select ()
	{
		Save_score saves = start ();
		saves.lvl_num = 5;
		select (saves);
		Assert.Equal ("NONE", sprite ("loading_s"));
		for (int n = 2; n <= 20; n++)
			Assert.Equal (n <= 5 ? "NONE" : "lock", sprite ("lock" + n));
		// Taken before the tap, because loading the level removes every object not kept, and Find
		// would then return null.
		UISprite loading = GameObject.Find ("loading_s").GetComponent<UISprite> ();
		tap ("btn5");
		Assert.Equal (5, saves.current_lvl);
		Assert.Equal ("loading", loading.spriteName);
		Assert.Equal ("levels", Application.loadedLevelName);
	}

	[Fact]
	public void steering ()
	{
		GameManager m = Example.levels (start (), 0).manager;
		run (1);
		m.steering_left_fun ();
		run (1);
		// One 0.1 s frame of holding left gives 0.2. Switching right takes two frames to reach
		// -0.2, and releasing returns to 0 in one.
		Assert.Equal (0.2f, m.Steer);
		m.steering_right_fun ();
		run (2);
		Assert.Equal (-0.2f, m.Steer, 5);
		m.steering_right = false;
		run (1);
		Assert.Equal (0f, m.Steer);
	}

	[Fact]
	public void playing_a_level ()
	{
		Save_score saves = start ();
		ParkingSpot spot = Example.levels (saves, 10);
		saves.level_comp = saves.level_failed = true;
		// deltaTime is seconds times timeScale, so this first frame is zero-length. Fuel dropping
		// to 99 over the next one-second frame shows that start-up set timeScale back, and the
		// fuelbar shows fuel over 100.
		Time.timeScale = 0;
		run (1);
		Assert.False (saves.level_comp || saves.level_failed);
		run (1, 1f);
		Assert.Equal (99f, spot.fuel);
		Assert.Equal (0.99f, GameObject.Find ("fuelbar").GetComponent<UISlider> ().value);
		Assert.Equal (1f, GameObject.Find ("healthbar").GetComponent<UISlider> ().value);
		saves.score = 10;
		StringWriter written = console ();
		touch (spot, "Parking");
		Assert.Equal ("level_comp", shown (spot.manager));
		Assert.Equal (2, PlayerPrefs.GetInt ("lvl_num"));
		Assert.Contains ("AdMob: interstitial", written.ToString ());
		Assert.Null (GameObject.Find ("Parking") ?? GameObject.Find ("Controls2") ?? GameObject.Find ("controls"));
		Assert.NotNull (GameObject.Find ("housead(Clone)"));
		Assert.Equal (0f, Time.timeScale);
	}

	[Fact]
	public void end_screens ()
	{
		Save_score saves = start ();
		GameManager m = Example.levels (saves, 0).manager;
		// Called before the first frame, so after run(1) the assert sees what the manager's
		// start-up leaves on: only the healthbar and navigation.
		m.init_game_comp ();
		run (1);
		Assert.Equal ("healthbar navigation", shown (m));
		m.init_level_comp ();
		Assert.Equal ("level_comp", shown (m));
		m.init_game_comp ();
		Assert.Equal ("game_comp", shown (m));
		m.init_level_failed ();
		Assert.Equal ("level_failed", shown (m));
		StringWriter written = console ();
		m.skip_fun ();
		Assert.Contains ("Vungle: interstitial", written.ToString ());
		m.garage_fun ();
		Assert.Equal ("car_selection", Application.loadedLevelName);
		m.menu_fun ();
		Assert.Equal ("menu", Application.loadedLevelName);
		saves.current_lvl = 3;
		Time.timeScale = 0;
		m.next_fun ();
		Assert.Equal (4, saves.current_lvl);
		Assert.Equal (1f, Time.timeScale);
		Assert.Equal ("levels", Application.loadedLevelName);
	}

	[Fact]
	public void score_display ()
	{
		Save_score saves = start ();
		Example.levels (saves, 10);
		run (1);
		UILabel label = GameObject.Find ("score").GetComponent<UILabel> ();
		saves.score = 10;
		run (1);
		Assert.Equal ("10", label.text);
		Assert.Equal (Color.green, label.color);
		saves.score = 9;
		run (1);
		Assert.Equal (Color.red, label.color);
	}

	[Fact]
	public void drift_combo ()
	{
		Save_score saves = start ();
		Example.levels (saves, 0);
		run (1);
		UILabel label = GameObject.Find ("stars").GetComponent<UILabel> ();
		saves.drifting = true;
		// The label reads 201 X2 after 201 drifting frames. The frame after drifting stops banks
		// 201 into score and resets the label to 0 X1.
		run (201);
		Assert.Equal ("201 X2", label.text);
		Assert.Equal (Color.green, label.color);
		saves.drifting = false;
		run (1);
		Assert.Equal (201, saves.score);
		Assert.Equal ("0 X1", label.text);
		Assert.Equal (Color.red, label.color);
	}
}
