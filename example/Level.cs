/* The start: does Unity's part and no more. Builds a level's objects as its scene would (engine
   scenes are not written: this builder stands in), starts the player, turns each line of standard
   input into what the player walks into, runs one frame a line and loads the next level. */
using System;
using UnityEngine;

public static class Level {
	/* Loads and builds level n as its scene would, then sends Start */
	public static PlayerController Build(int n) {
		// Load first: it empties the object list, so Find later sees only objects built for this
		// level.
		Application.LoadLevel(n);
		GameObject player = new GameObject("Player");
		player.AddComponent<AudioSource>();
		PlayerController p = player.AddComponent<PlayerController>();
		p.countText = Make<GUIText>("Count");
		p.winText = Make<GUIText>("Win");
		p.pilotSpeech = Make<GUIText>("Pilot");
		p.crosshair = Make<GUITexture>("Crosshair");
		p.ammoPickup = new AudioClip();
		p.targetObjects = 3;
		p.pickUpObjects = new GameObject("PickUps");
		p.pickUpObjects.SetActive(false);
		p.carCamera = Make<Camera>("CarCamera");
		p.car = new GameObject("Car");
		p.car.AddComponent<Animation>().clip = new AnimationClip { length = 2f };
		p.pistol = new GameObject("Pistol");
		p.smg = new GameObject("SMG");
		Make<Launcher>("launcher");
		// Start goes last, once every field and the launcher exist.
		player.SendMessage("Start");
		return p;
	}

	static T Make<T>(string name) where T : Component, new() { return new GameObject(name).AddComponent<T>(); }

	/* The player walks into a new object named and tagged what */
	public static GameObject Walk(PlayerController p, string what) {
		GameObject g = new GameObject(what);
		g.tag = what;
		p.SendMessage("OnTriggerEnter", g.AddComponent<Collider>());
		return g;
	}

	static void Main(string[] args) {
		// Level 1 when there is no argument; an argument that is not a number makes int.Parse
		// throw.
		int n = args.Length > 0 ? int.Parse(args[0]) : 1;
		PlayerController p = Build(n);
		// Each frame counts as one second.
		Time.deltaTime = 1f;
		for (string line; (line = Console.ReadLine()) != null; ) {
			// An empty line runs a frame with nothing walked into.
			if (line != "") Walk(p, line);
			p.SendMessage("Update");
			if (Application.loadedLevel != n) {
				// Leaving level 3 ends the run, reporting the cursor instead of building the next
				// level.
				if (n == 3) {
					Console.WriteLine("Level " + Application.loadedLevel + " loaded, cursor shown: " + Screen.showCursor);
					return;
				}
				p = Build(n = Application.loadedLevel);
			}
			Console.WriteLine("Level {0} | {1} | {2} | {3} | {4} | car camera {5} | ammo {6}", n, p.countText.text,
				p.winText.enabled ? p.winText.text : "", p.pilotSpeech.text.Replace('\n', ' '),
				p.smg.activeSelf ? "SMG" : "pistol", p.carCamera.enabled ? "on" : "off",
				GameObject.Find("launcher").GetComponent<Launcher>().ammo);
		}
	}
}
