using UnityEngine;

public class Animation_script : MonoBehaviour {

	public Wheel_Animation ani_wheel;

	public GameObject Menu,house_ad,black_fade;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Ends the intro: starts the wheel, shows menu and ad, hides fade.
	/// </summary>
	public void animation_end()
	{
		ani_wheel.accelerate ();
		Menu.SetActive (true);
		house_ad.SetActive (true);
		black_fade.SetActive (false);
	}
}
