// The rules and branches that the jobs rest on.
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>
/// Checks the limits those parts rest on by setting a value just either side of a threshold, then
/// stepping one frame, tapping or sending one message. The asserts show which side the game takes
/// for level locks by lvl_num, where a press lands, when progress is saved, score against
/// objective, and fuel, health, speed and tag for pickups and damage. Steering lock and multiplier
/// tiers are checked the same way.
/// </summary>
public class RuleTests : Scene
{
	[Fact]
	public void each_level_opens_from_its_own_lvl_num ()
	{
		Save_score saves = start ();
		// Each pass reloads the level select with a new lvl_num. lock1 and btn21 are never laid
		// out, hence the guards on n.
		for (int n = 1; n <= 20; n++) {
			saves.lvl_num = n;
			select (saves);
			if (n > 1)
				Assert.Equal ("NONE", sprite ("lock" + n));
			if (n < 20) {
				Assert.Equal ("lock", sprite ("lock" + (n + 1)));
				// Tapping the next, still locked button must leave the level select loaded.
				tap ("btn" + (n + 1));
				Assert.Equal ("level_select", Application.loadedLevelName);
			}
			tap ("btn" + n);
			Assert.Equal (n, saves.current_lvl);
			Assert.Equal ("levels", Application.loadedLevelName);
		}
	}

	[Fact]
	public void level_select_buttons ()
	{
		Save_score saves = start ();
		select (saves);
		tap ("menu_btn");
		Assert.Equal ("menu", Application.loadedLevelName);
		select (saves);
		tap ("select_btn");
		Assert.Equal ("car_selection", Application.loadedLevelName);
		select (saves);
		StringWriter written = console ();
		tap ("skip_btn");
		tap ("more_btn");
		Assert.Contains ("Vungle: interstitial", written.ToString ());
		Assert.Contains ("OpenURL: market://", written.ToString ());
		// Buttons sit 100 apart with 80-pixel boxes, each reaching 40 either side of its centre.
		// So (50, 50) falls in the gap between btn1 and btn2 on both axes and hits nothing.
		Input.press (new Vector3 (50, 50, 0));
		run (1);
		Assert.Equal ("level_select", Application.loadedLevelName);
		Assert.Equal (1, saves.current_lvl);
	}

	[Fact]
	public void replaying_a_lower_level_unlocks_nothing ()
	{
		Save_score saves = start ();
		saves.lvl_num = 3;
		saves.current_lvl = 2;
		saves.save_progress ();
		Assert.Equal (3, PlayerPrefs.GetInt ("lvl_num"));
	}

	[Fact]
	public void parking_below_the_objective_fails_and_level_15_completes_the_game ()
	{
		Save_score saves = start ();
		ParkingSpot spot = Example.levels (saves, 10);
		run (1);
		saves.score = 9;
		touch (spot, "Parking");
		Assert.Equal ("level_failed", shown (spot.manager));
		// The load clears the first layout, whose objects Find would otherwise return first.
		Application.LoadLevel ("levels");
		spot = Example.levels (saves, 0);
		saves.current_lvl = 15;
		run (1);
		touch (spot, "Parking");
		Assert.Equal ("game_comp", shown (spot.manager));
	}

	[Fact]
	public void running_out_of_fuel_or_health_fails_once ()
	{
		Save_score saves = start ();
		ParkingSpot spot = Example.levels (saves, 0);
		run (1);
		spot.fuel = 0;
		run (2);
		Assert.Equal ("level_failed", shown (spot.manager));
		Assert.Equal (0f, Time.timeScale);
		Application.LoadLevel ("levels");
		spot = Example.levels (saves, 0);
		run (1);
		spot.health = 0;
		run (2);
		Assert.Equal ("level_failed", shown (spot.manager));
	}

	[Fact]
	public void gas_station_zombie_and_enemy ()
	{
		ParkingSpot spot = Example.levels (start (), 0);
		run (1);
		spot.fuel = 50;
		// Refuelling happens at speed 0.5 but not at 1, so its speed limit lies between the two.
		spot.rigidbody.velocity = new Vector3 (1, 0, 0);
		touch (spot, "Gas_station");
		Assert.Equal (50f, spot.fuel);
		spot.rigidbody.velocity = new Vector3 (0.5f, 0, 0);
		touch (spot, "Gas_station");
		Assert.Equal (100f, spot.fuel);

		spot.fuel = 50;
		GameObject zombie = GameObject.Find ("zombie");
		zombie.transform.position = new Vector3 (5, 0, 3);
		// The zombie at x 5 refills fuel, adds a star, leaves an effect clone at its x and is
		// deactivated.
		touch (spot, "zombie");
		Assert.Equal (100f, spot.fuel);
		Assert.Equal (1, spot.saves.stars);
		Assert.Equal (5f, GameObject.Find ("effect(Clone)").transform.position.x);
		Assert.False (zombie.activeSelf);

		GameObject enemy = new GameObject ("truck");
		spot.rigidbody.velocity = new Vector3 (5, 0, 0);
		// An untagged object does no damage. Tagged Enemy at speed 5, it takes 40 health.
		spot.gameObject.SendMessage ("OnCollisionEnter", new Collision { transform = enemy.transform });
		Assert.Equal (100f, spot.health);
		enemy.tag = "Enemy";
		spot.gameObject.SendMessage ("OnCollisionEnter", new Collision { transform = enemy.transform });
		Assert.Equal (60f, spot.health);
	}

	[Fact]
	public void a_pickup_mission_hides_the_parking ()
	{
		ParkingSpot spot = Example.levels (start (), 0);
		// Set before the first frame so start-up sees it. Find then returns null because it skips
		// the now inactive Parking.
		spot.pickup_mission = true;
		run (1);
		Assert.Null (GameObject.Find ("Parking"));
	}

	[Fact]
	public void next_stops_at_level_15_and_try_reloads ()
	{
		Save_score saves = start ();
		// The name is already levels, so the car vanishing after try_fun is what shows the reload.
		Application.LoadLevel ("levels");
		GameManager m = Example.levels (saves, 0).manager;
		run (1);
		saves.current_lvl = 15;
		m.next_fun ();
		Assert.Equal (15, saves.current_lvl);
		Assert.True (m.loading.activeSelf);
		Assert.NotNull (GameObject.Find ("car"));
		m.try_fun ();
		Assert.Equal ("levels", Application.loadedLevelName);
		Assert.Null (GameObject.Find ("car"));
	}

	[Fact]
	public void steering_switches_sides_and_stops_at_full_lock ()
	{
		GameManager m = Example.levels (start (), 0).manager;
		run (1);
		m.steering_left_fun ();
		// Ten 0.1 s frames at 0.2 a frame would reach 2, but steering stops at full lock 1.
		// Pressing the other side clears the first flag.
		run (10);
		Assert.Equal (1f, m.Steer, 5);
		m.steering_right_fun ();
		Assert.False (m.steering_left);
		m.steering_right = false;
		run (1);
		m.steering_right_fun ();
		run (10);
		Assert.Equal (-1f, m.Steer, 5);
		m.steering_left_fun ();
		Assert.False (m.steering_right);
	}

	[Fact]
	public void multiplier_tiers ()
	{
		Save_score saves = start ();
		Example.levels (saves, 0);
		run (1);
		Stars_counter combo = GameObject.Find ("stars").GetComponent<Stars_counter> ();
		saves.drifting = true;
		// Each drifting frame adds a star, so from 598 the multiplier reaches 3 on the second
		// frame, and from 1497 it reaches 4 the same way.
		saves.stars = 598;
		run (1);
		Assert.Equal (2, combo.multiplier);
		run (1);
		Assert.Equal (3, combo.multiplier);
		Assert.Equal (Color.yellow, combo.yourText.color);
		saves.stars = 1497;
		run (1);
		Assert.Equal (3, combo.multiplier);
		Assert.Equal (Color.blue, combo.yourText.color);
		run (1);
		Assert.Equal (4, combo.multiplier);
		Assert.Equal (Color.magenta, combo.yourText.color);
	}
}
