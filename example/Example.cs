// The start: does the engine's and the scene files' part. Each scene is laid out as its scene file
// would, with the fields the inspector would set, and played with the stand-in's frame loop.
using System;
using System.Linq;
using UnityEngine;

public class Example
{
	static void Main ()
	{
		Save_score saves = make_saves ();
		Animation_script intro = menu ();
		Engine.frame (0.1f);
		// The intro clip's event.
		intro.gameObject.SendMessage ("animation_end");
		car_slight_movement car = intro.ani_wheel.Mov;
		for (int i = 1; i <= 120; i++) {
			Engine.frame (0.1f);
			if (i % 20 == 0)
				Debug.Log ("wheel " + intro.ani_wheel.rotation_speed + ", sway " + car.speed + ", car at z " + car.Car.transform.position.z);
		}

		// The menu's play button.
		Application.LoadLevel ("level_select");
		level_select (saves);
		Engine.frame (0.1f);
		string locked = "";
		for (int n = 2; n <= 20; n++)
			if (GameObject.Find ("lock" + n).GetComponent<UISprite> ().spriteName == "lock")
				locked += " " + n;
		Debug.Log ("lvl_num " + saves.lvl_num + ", locked:" + locked);
		Input.press (GameObject.Find ("btn" + Math.Min (saves.lvl_num, 20)).transform.position);
		Engine.frame (0.1f);
		Debug.Log ("loaded " + Application.loadedLevelName + ", level " + saves.current_lvl);

		ParkingSpot spot = levels (saves, 100);
		Engine.frame (0.1f);
		// The car's slide sets drifting, as its controller would.
		saves.drifting = true;
		for (int i = 0; i < 120; i++)
			Engine.frame (0.1f);
		Debug.Log ("drift " + GameObject.Find ("stars").GetComponent<UILabel> ().text);
		saves.drifting = false;
		// The stars are banked in this frame, and the score label shows them in the next.
		Engine.frame (0.1f);
		Engine.frame (0.1f);
		Debug.Log ("score " + GameObject.Find ("score").GetComponent<UILabel> ().text + ", fuel " + spot.fuel);
		spot.gameObject.SendMessage ("OnTriggerStay", GameObject.Find ("Parking").GetComponent<Collider> ());
		GameManager m = spot.manager;
		GameObject shown = new[] { m.level_comp, m.game_comp, m.level_failed }.First (p => p.activeSelf);
		Debug.Log ("panel " + shown.name + ", stored lvl_num " + PlayerPrefs.GetInt ("lvl_num"));
	}

	static T add<T> (string name) where T : Component, new()
	{
		return new GameObject (name).AddComponent<T> ();
	}

	// Made once; its own Awake keeps it across loads.
	public static Save_score make_saves ()
	{
		Save_score saves = add<Save_score> ("saves");
		saves.gameObject.AddComponent<AudioSource> ();
		return saves;
	}

	public static Animation_script menu ()
	{
		Animation_script intro = add<Animation_script> ("intro");
		intro.Menu = new GameObject ("Menu");
		intro.house_ad = new GameObject ("house_ad");
		intro.black_fade = new GameObject ("black_fade");
		intro.Menu.SetActive (false);
		intro.house_ad.SetActive (false);
		intro.ani_wheel = add<Wheel_Animation> ("wheel");
		intro.ani_wheel.gameObject.AddComponent<AudioSource> ();
		intro.ani_wheel.effect = new GameObject ("wheel_effect");
		intro.ani_wheel.effect.SetActive (false);
		intro.ani_wheel.Mov = add<car_slight_movement> ("car");
		intro.ani_wheel.Mov.Car = intro.ani_wheel.Mov.gameObject;
		return intro;
	}

	public static Level_selection level_select (Save_score saves)
	{
		add<Camera> ("UICamera");
		add<UISprite> ("loading_s");
		for (int n = 2; n <= 20; n++)
			add<UISprite> ("lock" + n);
		for (int n = 1; n <= 20; n++)
			button ("btn" + n, 100 * ((n - 1) % 5), 100 * ((n - 1) / 5));
		string[] others = { "sound_btn", "menu_btn", "select_btn", "more_btn", "skip_btn" };
		for (int i = 0; i < others.Length; i++)
			button (others [i], 100 * i, -100);
		Level_selection select = add<Level_selection> ("Level_selection");
		select.saves = saves;
		return select;
	}

	// A button at its own screen spot, 80 pixels square, in front of the UI camera.
	static void button (string name, float x, float y)
	{
		Collider c = add<Collider> (name);
		c.transform.position = new Vector3 (x, y, 10);
		c.size = new Vector3 (80, 80, 1);
	}

	public static ParkingSpot levels (Save_score saves, int objective)
	{
		GameManager manager = add<GameManager> ("GameManager");
		manager.saves = saves;
		manager.level_failed = new GameObject ("level_failed");
		manager.healthbar = add<UISlider> ("healthbar").gameObject;
		manager.game_comp = new GameObject ("game_comp");
		manager.level_comp = new GameObject ("level_comp");
		manager.navigation = new GameObject ("navigation");
		manager.loading = new GameObject ("loading");
		add<UISlider> ("fuelbar");
		add<UILabel> ("score").gameObject.AddComponent<Score_counter1> ().saves = saves;
		add<UILabel> ("stars").gameObject.AddComponent<Stars_counter> ().saves = saves;
		add<Collider> ("Parking");
		add<Collider> ("Gas_station");
		add<Collider> ("zombie");
		new GameObject ("Controls2");
		new GameObject ("controls");
		ParkingSpot spot = add<ParkingSpot> ("car");
		spot.saves = saves;
		spot.manager = manager;
		spot.parking = GameObject.Find ("Parking");
		spot.effect = new GameObject ("effect");
		spot.gameObject.AddComponent<Rigidbody> ();
		spot.gameObject.AddComponent<Collider> ();
		// The level's goal, as its scene holds it.
		saves.lvl_objective = objective;
		return spot;
	}
}
