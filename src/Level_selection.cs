/*
 * Runs the level-selection screen. On start it shows a lock sprite on every level button above the
 * saved progress. Each frame it turns a left click into a raycast from the UI camera and acts on
 * the name of the object hit. Progress comes from the shared Save_score object in saves, whose
 * lvl_num is the highest unlocked level. A click on an unlocked level button stores the choice in
 * saves.current_lvl and loads the "levels" scene. The other named buttons toggle sound, open the
 * store, play an ad, or load the menu and car-selection scenes.
 */
using UnityEngine;

public class Level_selection : MonoBehaviour
{
	/// <summary>
	/// Shared progress holder. lvl_num decides which buttons respond and current_lvl receives the
	/// chosen level, so it must be assigned before Start runs detect_level.
	/// </summary>
	public Save_score saves;
	/// <summary>
	/// Scratch reference reused for every GameObject.Find result. It only ever holds the object
	/// looked up last.
	/// </summary>
	GameObject UI_target;
	/// <summary>
	/// Also scratch: each looked-up sprite overwrites it, so any value set in the inspector is
	/// replaced once Start runs.
	/// </summary>
	public UISprite yourSprite;
	// Use this for initialization
	void Start ()
	{
		// The locks are drawn before any click can be handled, using the lvl_num that saves
		// already holds.
		detect_level ();
	}

	// Update is called once per frame
	void Update ()
	{
		// Needs an object named "UICamera" in the scene, and the lookup runs again on every frame,
		// not only on clicks.
		Ray ray = GameObject.Find ("UICamera").camera.ScreenPointToRay (Input.mousePosition); 		//getting it from the mouse     
		RaycastHit hit;
		// Only the frame in which the button goes down is handled, so holding it does not repeat
		// the action.
		if (Input.GetMouseButtonDown (0)) { 		// 	if left click is pressed				
			// Only objects with colliders can be hit. The first one hit decides which button was
			// pressed, and a click on empty space does nothing.
			if (Physics.Raycast (ray, out hit)) {		// turning on the ray



				// Each branch compares the hit name with a different string, so at most one fires
				// per click even though they are not chained with else.
				if (hit.transform.name == "sound_btn") {
					saves.sound_fun ();		
				}
				
				if (hit.transform.name == "menu_btn") {
					// Scenes load by name, so each name here must match a scene included in the
					// build.
					Application.LoadLevel ("menu");		
				}
				
				if (hit.transform.name == "select_btn") {
					Application.LoadLevel ("car_selection");		
				}
				if (hit.transform.name == "more_btn") {
					saves.more_games_fun ();		
				}
				
				if (hit.transform.name == "skip_btn") {	
					// Plays an interstitial ad through the ad plugin's singleton; this button does
					// not change the level or the scene.
					VungleAd.Instance().PlayInterstitialAd();
				}
				
				// Level 1 is never gated, which matches lvl_num starting at 1 in Save_score.
				if (hit.transform.name == "btn1") {
					level_selected (1);		
				}
				
				// Buttons 2 to 20 share one rule: button N works only when lvl_num >= N. For
				// example, with lvl_num 5, btn1 to btn5 start their levels and a click on btn6 is
				// ignored with no feedback.
				if (hit.transform.name == "btn2") {
					if (saves.lvl_num >= 2) {
						level_selected (2);		
					}	
				}
				
				if (hit.transform.name == "btn3") {
					if (saves.lvl_num >= 3) {
						level_selected (3);		
					}	
				}
			
				if (hit.transform.name == "btn4") {
					if (saves.lvl_num >= 4) {
						level_selected (4);		
					}	
				}
				
				if (hit.transform.name == "btn5") {
					if (saves.lvl_num >= 5) {
						level_selected (5);		
					}	
				}
				
				if (hit.transform.name == "btn6") {
					if (saves.lvl_num >= 6) {
						level_selected (6);		
					}	
				}
				
				if (hit.transform.name == "btn7") {
					if (saves.lvl_num >= 7) {
						level_selected (7);		
					}	
				}
				
				if (hit.transform.name == "btn8") {
					if (saves.lvl_num >= 8) {
						level_selected (8);		
					}	
				}
				
				if (hit.transform.name == "btn9") {
					if (saves.lvl_num >= 9) {
						level_selected (9);		
					}	
				}
				
				if (hit.transform.name == "btn10") {
					if (saves.lvl_num >= 10) {
						level_selected (10);		
					}	
				}
				
				if (hit.transform.name == "btn11") {
					if (saves.lvl_num >= 11) {
						level_selected (11);		
					}	
				}
				
				if (hit.transform.name == "btn12") {
					if (saves.lvl_num >= 12) {
						level_selected (12);		
					}	
				}
				
				if (hit.transform.name == "btn13") {
					if (saves.lvl_num >= 13) {
						level_selected (13);		
					}	
				}
				
				if (hit.transform.name == "btn14") {
					if (saves.lvl_num >= 14) {
						level_selected (14);		
					}	
				}
				
				if (hit.transform.name == "btn15") {
					if (saves.lvl_num >= 15) {
						level_selected (15);		
					}	
				}
				
				if (hit.transform.name == "btn16") {
					if (saves.lvl_num >= 16) {
						level_selected (16);		
					}	
				}
				
				if (hit.transform.name == "btn17") {
					if (saves.lvl_num >= 17) {
						level_selected (17);		
					}	
				}
				
				if (hit.transform.name == "btn18") {
					if (saves.lvl_num >= 18) {
						level_selected (18);		
					}	
				}
				
				if (hit.transform.name == "btn19") {
					if (saves.lvl_num >= 19) {
						level_selected (19);		
					}	
				}
				
				// btn20 is the last button handled, so a lvl_num above 20 unlocks nothing further
				// here.
				if (hit.transform.name == "btn20") {
					if (saves.lvl_num >= 20) {
						level_selected (20);		
					}	
				}
			
			
				
			}
		}
	
	}

	/// <summary>
	/// Redraws the lock overlays from saves.lvl_num. First every lock from 2 to 20 gets the "lock"
	/// sprite, then each lock up to lvl_num is switched to the sprite named "NONE". Resetting first
	/// makes the result depend only on the current lvl_num, not on what the scene showed before.
	/// </summary>
	void detect_level ()
	{
	

				// The loading sprite is cleared here, so it only changes again when level_selected
				// sets it.
				UI_target = GameObject.Find ("loading_s");
				yourSprite = UI_target.GetComponent<UISprite> ();
				yourSprite.spriteName = "NONE";
		
				// Each lookup needs an object with this exact name carrying a UISprite. If one is
				// missing, the call on the null result throws and the remaining locks are not
				// updated.
				UI_target = GameObject.Find ("lock2");
				yourSprite = UI_target.GetComponent<UISprite> ();
				yourSprite.spriteName = "lock";

				UI_target = GameObject.Find ("lock3");
				yourSprite = UI_target.GetComponent<UISprite> ();
				yourSprite.spriteName = "lock";

				UI_target = GameObject.Find ("lock4");
				yourSprite = UI_target.GetComponent<UISprite> ();
				yourSprite.spriteName = "lock";

				UI_target = GameObject.Find ("lock5");
				yourSprite = UI_target.GetComponent<UISprite> ();
				yourSprite.spriteName = "lock";

				UI_target = GameObject.Find ("lock6");
				yourSprite = UI_target.GetComponent<UISprite> ();
				yourSprite.spriteName = "lock";

				UI_target = GameObject.Find ("lock7");
				yourSprite = UI_target.GetComponent<UISprite> ();
				yourSprite.spriteName = "lock";

				UI_target = GameObject.Find ("lock8");
				yourSprite = UI_target.GetComponent<UISprite> ();
				yourSprite.spriteName = "lock";

				UI_target = GameObject.Find ("lock9");
				yourSprite = UI_target.GetComponent<UISprite> ();
				yourSprite.spriteName = "lock";

				UI_target = GameObject.Find ("lock10");
				yourSprite = UI_target.GetComponent<UISprite> ();
				yourSprite.spriteName = "lock";
		
				UI_target = GameObject.Find ("lock11");
				yourSprite = UI_target.GetComponent<UISprite> ();
				yourSprite.spriteName = "lock";
		
				UI_target = GameObject.Find ("lock12");
				yourSprite = UI_target.GetComponent<UISprite> ();
				yourSprite.spriteName = "lock";
		
				UI_target = GameObject.Find ("lock13");
				yourSprite = UI_target.GetComponent<UISprite> ();
				yourSprite.spriteName = "lock";
		
				UI_target = GameObject.Find ("lock14");
				yourSprite = UI_target.GetComponent<UISprite> ();
				yourSprite.spriteName = "lock";
		
				UI_target = GameObject.Find ("lock15");
				yourSprite = UI_target.GetComponent<UISprite> ();
				yourSprite.spriteName = "lock";
		
				UI_target = GameObject.Find ("lock16");
				yourSprite = UI_target.GetComponent<UISprite> ();
				yourSprite.spriteName = "lock";
		
				UI_target = GameObject.Find ("lock17");
				yourSprite = UI_target.GetComponent<UISprite> ();
				yourSprite.spriteName = "lock";
		
				UI_target = GameObject.Find ("lock18");
				yourSprite = UI_target.GetComponent<UISprite> ();
				yourSprite.spriteName = "lock";
		
				UI_target = GameObject.Find ("lock19");
		yourSprite = UI_target.GetComponent<UISprite> ();
		yourSprite.spriteName = "lock";
		
		UI_target = GameObject.Find ("lock20");
		yourSprite = UI_target.GetComponent<UISprite> ();
		yourSprite.spriteName = "lock";
		
		
		
				// Worked case: with lvl_num 3, only the checks for 2 and 3 pass. lock2 and lock3
				// change, and lock4 to lock20 keep the lock sprite.
				if (saves.lvl_num >= 2) {
						UI_target = GameObject.Find ("lock2");
						yourSprite = UI_target.GetComponent<UISprite> ();
						yourSprite.spriteName = "NONE";
				}
				if (saves.lvl_num >= 3) {
						UI_target = GameObject.Find ("lock3");
						yourSprite = UI_target.GetComponent<UISprite> ();
						yourSprite.spriteName = "NONE";
				}
		
				if (saves.lvl_num >= 4) {
						UI_target = GameObject.Find ("lock4");
						yourSprite = UI_target.GetComponent<UISprite> ();
						yourSprite.spriteName = "NONE";
				}
		
				if (saves.lvl_num >= 5) {
						UI_target = GameObject.Find ("lock5");
						yourSprite = UI_target.GetComponent<UISprite> ();
						yourSprite.spriteName = "NONE";
				}
		
				if (saves.lvl_num >= 6) {
						UI_target = GameObject.Find ("lock6");
						yourSprite = UI_target.GetComponent<UISprite> ();
						yourSprite.spriteName = "NONE";
				}
		
				if (saves.lvl_num >= 7) {
						UI_target = GameObject.Find ("lock7");
						yourSprite = UI_target.GetComponent<UISprite> ();
						yourSprite.spriteName = "NONE";
				}
		
				if (saves.lvl_num >= 8) {
						UI_target = GameObject.Find ("lock8");
						yourSprite = UI_target.GetComponent<UISprite> ();
						yourSprite.spriteName = "NONE";
				}
		
				if (saves.lvl_num >= 9) {
						UI_target = GameObject.Find ("lock9");
						yourSprite = UI_target.GetComponent<UISprite> ();
						yourSprite.spriteName = "NONE";
				}
		
				if (saves.lvl_num >= 10) {
						UI_target = GameObject.Find ("lock10");
						yourSprite = UI_target.GetComponent<UISprite> ();
						yourSprite.spriteName = "NONE";
				}
				
				if (saves.lvl_num >= 11) {
						UI_target = GameObject.Find ("lock11");
						yourSprite = UI_target.GetComponent<UISprite> ();
						yourSprite.spriteName = "NONE";
				}
		
				if (saves.lvl_num >= 12) {
						UI_target = GameObject.Find ("lock12");
						yourSprite = UI_target.GetComponent<UISprite> ();
						yourSprite.spriteName = "NONE";
				}
		
				if (saves.lvl_num >= 13) {
						UI_target = GameObject.Find ("lock13");
						yourSprite = UI_target.GetComponent<UISprite> ();
						yourSprite.spriteName = "NONE";
				}
				
				if (saves.lvl_num >= 14) {
						UI_target = GameObject.Find ("lock14");
						yourSprite = UI_target.GetComponent<UISprite> ();
						yourSprite.spriteName = "NONE";
				}
		
				if (saves.lvl_num >= 15) {
						UI_target = GameObject.Find ("lock15");
						yourSprite = UI_target.GetComponent<UISprite> ();
						yourSprite.spriteName = "NONE";
				}
		
				if (saves.lvl_num >= 16) {
						UI_target = GameObject.Find ("lock16");
						yourSprite = UI_target.GetComponent<UISprite> ();
						yourSprite.spriteName = "NONE";
				}

				
				if (saves.lvl_num >= 17) {
						UI_target = GameObject.Find ("lock17");
						yourSprite = UI_target.GetComponent<UISprite> ();
						yourSprite.spriteName = "NONE";
				}
		
				if (saves.lvl_num >= 18) {
						UI_target = GameObject.Find ("lock18");
						yourSprite = UI_target.GetComponent<UISprite> ();
						yourSprite.spriteName = "NONE";
				}
				
				if (saves.lvl_num >= 19) {
						UI_target = GameObject.Find ("lock19");
						yourSprite = UI_target.GetComponent<UISprite> ();
						yourSprite.spriteName = "NONE";
				}
		
				if (saves.lvl_num >= 20) {
						UI_target = GameObject.Find ("lock20");
						yourSprite = UI_target.GetComponent<UISprite> ();
						yourSprite.spriteName = "NONE";
				}
		
				
				
	}

	/// <summary>
	/// Starts level num. It shows the loading sprite, stores num in saves.current_lvl and loads the
	/// "levels" scene. num is not checked here; the callers in Update check the lock first.
	/// </summary>
	void level_selected (int num)
	{
				UI_target = GameObject.Find ("loading_s");
				yourSprite = UI_target.GetComponent<UISprite> ();
				yourSprite.spriteName = "loading";
				// Must come before LoadLevel, because saves is how the chosen level leaves this
				// screen. Save_score marks its own object with DontDestroyOnLoad, so it survives
				// the scene change.
				saves.current_lvl = num;
				Application.LoadLevel ("levels");		
	}

}
