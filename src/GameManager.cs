/*
 * Handles steering input and the in-level screens. Buttons set a left or right flag, and each
 * frame Update moves Steer by 0.2 toward the held side, or sets it to zero when neither flag is
 * set. The init_ methods each show one result panel and hide the others, while the other button
 * handlers show the loading panel before loading a scene or playing an ad.
 */
using UnityEngine;

public class GameManager : MonoBehaviour {

	public float Steer;
	public GameObject level_failed,healthbar,game_comp,level_comp,navigation,loading;
	public Save_score saves  ;
	public bool steering_left,steering_right;


	void Start(){
		saves.drifting = false ;
		game_comp.SetActive (false);
		level_comp.SetActive(false);
		level_failed.SetActive(false);
		loading.SetActive (false); 
		navigation.SetActive (true);

		healthbar.SetActive (true);
	}
	// Update is called once per frame
	void Update () {

		if (steering_left) {
			// Starting from 0, five frames of 0.2 bring Steer to about 1, and this check stops it
			// from growing further.
			if (Steer < 1.0f) {
				Steer += 0.2f;
			}
		} else if (steering_right) {
			if (Steer > -1.0f) {
				Steer -= 0.2f;
			}		
		} else 
		{
			Steer = 0.0f;
		}

	}

	/// <summary>
	/// Clearing the opposite flag keeps only one steering direction active at a time.
	/// </summary>
	public void steering_left_fun(){
		
		steering_right = false;
		steering_left = true;
	}

	public void steering_right_fun(){

		steering_left = false;
		steering_right = true;

	}

	public void init_game_comp()
	{
		game_comp.SetActive (true);
		level_comp.SetActive(false);
		level_failed.SetActive(false);
		loading.SetActive (false);
		navigation.SetActive (false);
		healthbar.SetActive (false);
	}

	public void init_level_comp()
	{
		game_comp.SetActive (false);
		level_comp.SetActive(true);
		level_failed.SetActive(false);
		loading.SetActive (false);
		navigation.SetActive (false);
		healthbar.SetActive (false);
	}

	public void init_level_failed()
	{
		game_comp.SetActive (false);
		level_comp.SetActive(false);
		level_failed.SetActive(true);
		loading.SetActive (false);
		navigation.SetActive (false);
		healthbar.SetActive (false);
	}

	public void garage_fun()
	{	
		loading.SetActive (true);
		Application.LoadLevel("car_selection");
	}

	public void menu_fun()
	{	
		loading.SetActive (true);
		Application.LoadLevel("menu");
	}

	public void more_fun()
	{
		saves.more_games_fun ();
		
	}
	public void next_fun()
	{	
		
		loading.SetActive (true);
		// Advances only while current_lvl is below 15, so at 14 it becomes 15 and the levels scene
		// loads again.
		if (saves.current_lvl < 15) {
			Time.timeScale = 1.0f;

			saves.level_comp = false;
			saves.current_lvl++;
			Application.LoadLevel ("levels");
		}
	}


	public void try_fun()
	{	
		loading.SetActive (true);
		Application.LoadLevelAsync (Application.loadedLevelName);
	}

	public void skip_fun()
	{
		
		loading.SetActive (true);
		VungleAd.Instance().PlayInterstitialAd() ;
	}



}
