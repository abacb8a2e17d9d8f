// Each test starts from an empty scene, timeScale 1 and no stored prefs. The scene, Time and
// Input are static, so the tests run one at a time.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

public class Scene
{
	public Scene ()
	{
		Engine.reset ();
	}

	protected static void run (int frames, float seconds = 0.1f)
	{
		for (int i = 0; i < frames; i++)
			Engine.frame (seconds);
	}

	// The saves object after its first frame.
	protected static Save_score start ()
	{
		Save_score saves = Example.make_saves ();
		run (1);
		return saves;
	}

	// The level select, loaded and started.
	protected static void select (Save_score saves)
	{
		Application.LoadLevel ("level_select");
		Example.level_select (saves);
		run (1);
	}

	protected static void tap (string name)
	{
		Input.press (GameObject.Find (name).transform.position);
		run (1);
	}

	protected static StringWriter console ()
	{
		StringWriter written = new StringWriter ();
		Console.SetOut (written);
		return written;
	}

	// The names of the manager's panels that show.
	protected static string shown (GameManager m)
	{
		GameObject[] panels = { m.level_failed, m.healthbar, m.game_comp, m.level_comp, m.navigation, m.loading };
		return string.Join (" ", panels.Where (p => p.activeSelf).Select (p => p.name));
	}

	protected static string sprite (string name)
	{
		return GameObject.Find (name).GetComponent<UISprite> ().spriteName;
	}

	protected static void touch (ParkingSpot spot, string name)
	{
		spot.gameObject.SendMessage ("OnTriggerStay", GameObject.Find (name).GetComponent<Collider> ());
	}
}
