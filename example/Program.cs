// The start: loads "MainMenu", then plays typed commands, one a line, until the game quits or the
// input ends. See README.md for the commands.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

Scenes.Register();
Application.LoadLevel("MainMenu");
// LoadLevel only marks the scene as pending; this frame builds it and runs Awake and Start, so the
// menu exists before the first command is read.
Engine.Frame(0.1f);
string line;
while ((line = Console.ReadLine()) != null) {
	string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
	string command = words.FirstOrDefault();
	// A second word is the argument; a line of three or more words is rejected below, and an empty
	// line leaves command null.
	string argument = words.Length == 2 ? words[1] : null;
	if (command == null || words.Length > 2) {
		Console.WriteLine("Unknown command: " + line);
	} else if (command == "look" && argument == null) {
		Look();
	} else if (command == "finish" && argument == null) {
		FinalPositionScript finish = UnityEngine.Object.FindObjectOfType<FinalPositionScript>();
		if (finish == null) {
			Console.WriteLine("There is no finish in this scene.");
		} else {
			finish.gameObject.SendMessage("OnTriggerEnter", GameObject.Find("Bus").GetComponent<Collider>());
			Engine.Frame(0.1f);
		}
	} else if (command == "wait" && float.TryParse(argument, NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds)) {
		// Each tenth of a second is one frame: "wait 2.34" gives 23.4, which rounds to 23 frames.
		for (int i = 0; i < Math.Round(seconds * 10); i++) {
			Engine.Frame(0.1f);
		}
	} else if (command == "key" && Enum.TryParse(argument, out KeyCode key)) {
		Engine.Press(key);
		Engine.Frame(0.1f);
	} else if (!Press(command, argument)) {
		Console.WriteLine("Unknown command: " + line);
	}
}

/// <summary>
/// A button's OnClick: the public method of the scene's script, active or not, then one frame.
/// </summary>
static bool Press(string command, string argument) {
	string[] parts = command.Split('.');
	int number = 0;
	if (parts.Length != 2 || argument != null && !int.TryParse(argument, out number)) {
		return false;
	}
	// Inactive objects are searched too, and the first script whose class name matches wins.
	Component script = Engine.objects.SelectMany(o => o.GetComponents<MonoBehaviour>()).FirstOrDefault(s => s.GetType().Name == parts[0]);
	if (script == null || script.GetType().GetMethod(parts[1]) == null) {
		return false;
	}
	// This sends to every script on that object, not just the one found; Call drops the number for
	// methods without parameters.
	script.gameObject.SendMessage(parts[1], number);
	Engine.Frame(0.1f);
	return true;
}

static void Look() {
	Console.WriteLine("Scene " + Application.loadedLevelName + ", time scale " + Time.timeScale);
	foreach (GameObject o in Engine.objects.Where(o => o.activeSelf)) {
		string shown = o.name;
		Vector3 p = o.transform.position;
		if (p.x != 0 || p.y != 0 || p.z != 0) {
			shown += " at " + p;
		}
		foreach (Component c in o.GetComponents<Component>()) {
			shown += c switch {
				Text t => " \"" + t.text + "\"",
				Image i => (i.enabled ? " image drawn " : " image not drawn ") + i.sprite?.name,
				AudioSource a => " volume " + a.volume + (a.isPlaying ? " playing" : " silent"),
				Animator a => a.enabled ? " animating" : " still",
				_ => ""
			};
		}
		Console.WriteLine("  " + shown);
	}
}
