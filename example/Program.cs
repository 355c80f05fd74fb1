// Plays the Unity player's part for the end screen: sets the screen and the player preferences,
// puts an EndScreen on a GameObject, runs its frames, prints the screen once and feeds one input.
// Options: --size WxH --lan N --char N --score N --items N --frames N --early --click X,Y --escape
using System;
using System.Collections.Generic;
using UnityEngine;

public static class Program {

	public static void Main(string[] args) {
		Dictionary<string, string> options = new Dictionary<string, string>();
		for(int i = 0; i < args.Length; i++)
			options[args[i]] = i + 1 < args.Length && !args[i + 1].StartsWith("--") ? args[++i] : string.Empty;
		string Option(string key, string fallback) => options.TryGetValue(key, out string value) ? value : fallback;

		string[] size = Option("--size", "800x600").Split('x');
		Screen.SetResolution(int.Parse(size[0]), int.Parse(size[1]), false);
		PlayerPrefs.SetInt("lan", int.Parse(Option("--lan", "0")));
		PlayerPrefs.SetInt("scoud", int.Parse(Option("--char", "0")));

		GameObject gameObject = new GameObject();
		gameObject.AddComponent<AudioSource>();
		gameObject.AddComponent<SosPlayer>();
		gameObject.AddComponent<AdService>();
		EndScreen endScreen = gameObject.AddComponent<EndScreen>();
		gameObject.SendMessage("SetStatics", new[] { int.Parse(Option("--score", "0")), int.Parse(Option("--items", "0")) });
		if(options.ContainsKey("--early"))
			gameObject.SendMessage("ActiceButtons");
		endScreen.Start();

		void Frame(Event e) {
			Event.current = e;
			endScreen.Update();
			endScreen.OnGUI();
		}
		int frames = int.Parse(Option("--frames", "300"));
		for(int i = 0; i < frames; i++)
			Frame(new Event { type = EventType.Layout });
		Event.current = new Event { type = EventType.Repaint };
		endScreen.OnGUI();
		if(options.ContainsKey("--click")) {
			string[] xy = Option("--click", "0,0").Split(',');
			Frame(new Event { type = EventType.MouseUp, mousePosition = new Vector2(int.Parse(xy[0]), int.Parse(xy[1])) });
		}
		if(options.ContainsKey("--escape"))
			Frame(new Event { type = EventType.KeyDown, keyCode = KeyCode.Escape });
	}
}
