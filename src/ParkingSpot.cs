/*
 * Runs one level's win and lose flow for the player's vehicle. Fuel drains every frame, and
 * hitting objects tagged Enemy costs health. Trigger contacts refuel the vehicle, collect zombies
 * or end the level. Every ending goes through level_fin. Start resets the shared flags
 * saves.level_comp and level_failed, which then stop a level from ending twice.
 */
using UnityEngine;

public class ParkingSpot : MonoBehaviour {
	public Save_score saves;
	
	public GameObject ctr_obj;
	public GameManager manager;
	public float health = 100.0f;
	public float fuel = 100.0f;
	
	private GameObject parking_obj;
	
	public GameObject parking;
	public bool pickup_mission;
	
	private GameObject UI_target;
	public UISlider yourSlider;
	public GameObject effect;
	
	// Use this for initialization
	void Start () {
		if(pickup_mission)
		{
			parking.SetActive(false);
		}
		Time.timeScale = 1;
		saves.level_comp = false;
		saves.level_failed = false;
		Analytics.gua.sendEventHit("Level " + saves.current_lvl, "Start");
	}
	
	// Update is called once per frame
	void Update () {
		// Fuel drops one unit per second of scaled time, so a full tank of 100 lasts 100 seconds
		// unless refilled.
		fuel -= Time.deltaTime;
		if(!saves.level_comp && !saves.level_failed)
		{
		UI_target = GameObject.Find("fuelbar");
		yourSlider = UI_target.GetComponent<UISlider>();
		yourSlider.value = fuel / 100;
		UI_target = GameObject.Find("healthbar");
		yourSlider = UI_target.GetComponent<UISlider>();
		yourSlider.value = health / 100;
		}
		
		if(fuel <= 0 || health <= 0)
		{
			// Fuel stays at zero on later frames, so this flag makes the loss report and screen
			// happen only once.
			if(!saves.level_failed)
			{
				saves.level_failed = true;
				Analytics.gua.sendEventHit("Level " + saves.current_lvl, "Lose");
				manager.init_level_failed();
				level_fin();
			}
		}
		
	}
	
	void OnTriggerStay (Collider other) {
		Debug.Log(other.name);
		if (other.name == "Parking")
		{
			if(!saves.level_comp)
			{
				if(saves.score >= saves.lvl_objective)
				{
					Analytics.gua.sendEventHit("Level " + saves.current_lvl, "Win");
					saves.level_comp = true;
					// Reaching parking on level 15 shows the game-complete screen instead of the
					// level-complete one.
					if(saves.current_lvl == 15)
					{
						manager.init_game_comp();
					}
					else
					{
						manager.init_level_comp();
					}
					level_fin();
				}
				else
				{
				// Reaching parking with score below lvl_objective counts as a loss.
				if(!saves.level_failed)
					{
						saves.level_failed = true;
						Analytics.gua.sendEventHit("Level " + saves.current_lvl, "Lose");
					manager.init_level_failed();
					level_fin();
					}
				}
			}
		}else
		if(other.name == "Gas_station")
		{
			// Refuels only when nearly stopped, below 1 unit per second.
			if(this.gameObject.rigidbody.velocity.magnitude < 1.0f)
			{
				fuel = 100.0f;
			}
		}
		else
		if(other.name == "zombie")
		{
			fuel = 100.0f;
			saves.stars += 1;
			Instantiate(effect, other.transform.position, other.transform.rotation);
			other.gameObject.SetActive(false);
		}
	}
	
	void OnCollisionEnter (Collision other) {
		if(other.transform.tag == "Enemy")
		{
			// Damage scales with own speed: at 5 units per second a hit costs 40 health.
			health -= (this.gameObject.rigidbody.velocity.magnitude) * 8.0f;
		}
	}
	
	void level_fin()
	{
		saves.save_progress();
		if(AppLovin.HasPreloadedInterstitial())
		{
			AppLovin.ShowInterstitial();
		}
		else
		{
			AdmobAd.Instance().Init("ca-app-pub-XXXXXXXXXXXXXXXX/XXXXXXXXXX");
			AdmobAd.Instance().LoadInterstitialAd();
		}
		parking_obj = GameObject.Find("Parking");
		
		if(parking_obj != null)
		{
		parking_obj.SetActive(false);
		}
		
		
		ctr_obj = GameObject.Find("Controls2");
		ctr_obj.SetActive(false);
		
		ctr_obj = GameObject.Find("controls");
		ctr_obj.SetActive(false);
		
		Instantiate(Resources.Load("housead"));
		
		// A timeScale of 0 freezes physics, and deltaTime becomes 0, so fuel stops draining.
		Time.timeScale = 0;
	}
}
