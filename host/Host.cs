using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

/// The start: plays Unity's part. Builds the scenes, loads Menu, then runs the commands read from
/// standard input, one a line, until the app quits or the input ends.
public static class Host {
	public static void Main() {
		Engine.scenes["Menu"] = Scenes.Menu;
		Engine.scenes["Game"] = Scenes.Game;
		Application.LoadLevel("Menu");
		Engine.Frame();
		string line;
		while (!Engine.quit && (line = Console.ReadLine()) != null) Run(line.Split(' ', 3, StringSplitOptions.RemoveEmptyEntries));
		// The app is closed: Unity saves PlayerPrefs.
		PlayerPrefs.Save();
	}

	static void Run(string[] words) {
		if (words.Length == 0) return;
		string arg = words.Length > 1 ? words[1] : "";
		string rest = words.Length > 2 ? words[2] : null;
		GameObject target = null;
		if (words[0] == "click" || words[0] == "type" || words[0] == "call") {
			target = Search(GameObject.roots.ConvertAll(g => g.transform), arg, true);
			// A scene's own call may reach a hidden object too.
			if (target == null && words[0] == "call") target = Search(GameObject.roots.ConvertAll(g => g.transform), arg, false);
			if (target == null) {
				Console.WriteLine("no object " + arg);
				return;
			}
		}
		switch (words[0]) {
		case "click":
			// As NGUI's buttons: the tapped collider, then the message upwards.
			UICamera.lastHit.collider = target.GetComponent<Collider>();
			target.SendMessageUpwards(rest ?? "OnClick");
			break;
		case "type":
			target.SendMessageUpwards("OnStartEnter");
			target.GetComponent<UILabel>().text += rest;
			break;
		case "key":
			Engine.Press((KeyCode)Enum.Parse(typeof(KeyCode), arg));
			break;
		case "wait":
			int frames = (int)Math.Round(double.Parse(arg, CultureInfo.InvariantCulture) / Time.deltaTime);
			for (int i = 1; i < frames && !Engine.quit; i++) Engine.Frame();
			break;
		case "focus":
			Engine.Focus(true);
			break;
		case "score":
			if (GameUI.instance) GameUI.instance.score = int.Parse(arg);
			else Console.WriteLine("no race");
			return;
		case "call":
			target.SendMessage(rest);
			break;
		case "show":
			foreach (GameObject root in GameObject.roots) {
				if (root.transform.childCount > 0) Print(root.transform, "");
			}
			return;
		default:
			Console.WriteLine("unknown command " + words[0]);
			return;
		}
		Engine.Frame();
	}

	/// The first object of that name, shown ones only or hidden ones too.
	static GameObject Search(List<Transform> among, string name, bool shownOnly) {
		foreach (Transform t in among) {
			if (shownOnly && !t.gameObject.active) continue;
			if (t.gameObject.name == name) return t.gameObject;
			GameObject found = Search(t.children, name, shownOnly);
			if (found != null) return found;
		}
		return null;
	}

	/// The screen: each shown object with its label's text, where it stands and how it is turned.
	static void Print(Transform t, string indent) {
		if (!t.gameObject.active) return;
		string line = indent + t.gameObject.name;
		UILabel label = t.GetComponent<UILabel>();
		if (label != null) line += " \"" + label.text.TrimEnd('\n').Replace("\n", " | ") + "\"";
		if (t.position.x != 0 || t.position.y != 0) line += " at " + t.position;
		if (t.localEulerAngles.z != 0) line += " turned " + t.localEulerAngles.z;
		Console.WriteLine(line);
		foreach (Transform child in t.children) Print(child, indent + "  ");
	}
}
