/*
 * Holds game state shared by other scripts, which read and write its public fields directly, and
 * keeps level progress and stars in PlayerPrefs. Awake keeps its object alive across scene loads.
 * Start either seeds a new save or reads the existing one, and save_progress writes back after a
 * level is completed.
 */
using UnityEngine;

public class Save_score : MonoBehaviour {
	
	public int lvl_num=1, selected_car=1,current_lvl=1;
	public string game_mode="high";
	public int lang_setup=1;
	public bool drifting, jump_next;
	public int Letter, current_letter;
	public bool hit_now ,explode;
	public bool level_comp ,level_failed ;
	public bool mute ,people_on;
	public int gem1,gem2,gem3,gem4;
	public bool skip_menu;
	
	public int current_score;
	public int lvl1_score;
	public int lvl2_score;
	public int lvl3_score;
	public int lvl4_score;
	public int lvl5_score;
	public int lvl6_score;
	public int lvl7_score;
	public int lvl8_score;
	public int lvl9_score;
	public int lvl10_score;
	public int lvl11_score;
	public int lvl12_score;
	public int lvl13_score;
	public int lvl14_score;
	public int lvl15_score;
	public int lvl16_score;
	public int lvl17_score;
	public int lvl18_score;
	public int lvl19_score;
	public int lvl20_score;
	
	
	public int stars,score,lvl_objective;

	// Use this for initialization
	void Awake ()
	{
		DontDestroyOnLoad (transform.gameObject);
	}
	
	void Start ()
	{
		// A missing key reads as 0 and a saved lvl_num is at least 1, so 0 marks a first run.
		if (PlayerPrefs.GetInt ("lvl_num") == 0) {
						Debug.Log ("Creating Save");
						assign_vars ();
				} else {
						load_game ();
						Debug.Log ("Save Exist");
				}
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}
	
	public void save_progress ()
	{
		level_comp = true;
		// Progress advances only when the finished level is the newest unlocked one. With lvl_num
		// 3, finishing level 2 leaves it at 3; finishing level 3 raises it to 4.
		if(current_lvl == lvl_num)
			{
				lvl_num++;		
			}
		PlayerPrefs.SetInt ("stars", stars);
		PlayerPrefs.SetInt ("lvl_num", lvl_num);
	}
	
	public void load_game ()
	{
		lvl_num = PlayerPrefs.GetInt ("lvl_num");
		stars = PlayerPrefs.GetInt ("stars");

	}
	
	public void assign_vars ()
	{
		PlayerPrefs.SetInt ("lvl_num", 1);
		PlayerPrefs.SetInt ("stars", 0);
		
	}
	
	public void more_games_fun ()
	{
		// If opening the store link throws, the web address is opened instead.
		try {
			Application.OpenURL ("market://search?q=pub:JalbeRex"); 
		} catch {
						Application.OpenURL ("https://play.google.com/store/apps/developer?id=JalbeRex"); 
				}
		
	}
	
	public void sound_fun ()
	{
				if (!mute) {
						mute = true; 
						// Mutes the AudioSource on this same object and keeps the mute flag in
						// step with it.
						audio.mute = true; 
				} else {		
						mute = false; 
						audio.mute = false; 	
				}
			
	}

}
