// The player's typed commands, one a line: click NAME, tap NAME, wait SECONDS, show, quit.
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

public static class Player {
	public static void Main() {
		Scene.Load();
		string line;
		while (!Application.HasQuit && (line = Console.ReadLine()) != null && Run(line)) { }
	}

	/// <summary>Runs one command; false once the run ends (quit, or the game's Application.Quit).</summary>
	public static bool Run(string command) {
		string[] words = command.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
		string name = words.Length > 1 ? words[1] : "";
		GameObject found = GameObject.Find(name);
		switch (words.Length > 0 ? words[0] : "") {
		case "": break;
		case "click":
			// The press is taken by the event system within a frame, as in Unity.
			if (found == null || found.GetComponent<Button>() == null) Console.WriteLine("No active button " + name);
			else found.GetComponent<Button>().Click();
			Engine.Frame();
			break;
		case "tap":
			if (found == null) { Console.WriteLine("No active object " + name); break; }
			Engine.Pointer(found.transform.position, true);
			Engine.Frame();
			Engine.Pointer(found.transform.position, false);
			Engine.Frame();
			break;
		case "wait":
			for (int i = (int)Math.Round(float.Parse(name, CultureInfo.InvariantCulture) * 60); i > 0 && !Application.HasQuit; i--) Engine.Frame();
			break;
		case "show":
			foreach (GameObject root in Engine.Roots()) Show(root, "");
			break;
		case "quit": return false;
		default: Console.WriteLine("Commands: click NAME, tap NAME, wait SECONDS, show, quit"); break;
		}
		return !Application.HasQuit;
	}

	// Each active object with its text, its sprite, whether its button can be pressed, and a hidden renderer.
	static void Show(GameObject g, string indent) {
		if (!g.activeSelf) return;
		var parts = new List<string> { indent + g.name };
		if (g.GetComponent<TextMesh>() != null) parts.Add("\"" + g.GetComponent<TextMesh>().text + "\"");
		if (g.GetComponent<Text>() != null) parts.Add("\"" + g.GetComponent<Text>().text + "\"");
		if (g.GetComponent<Image>() != null && g.GetComponent<Image>().sprite != null) parts.Add("sprite " + g.GetComponent<Image>().sprite.name);
		if (g.GetComponent<Button>() != null) parts.Add(g.GetComponent<Button>().interactable ? "[button]" : "[button, greyed]");
		if (g.GetComponent<Renderer>() != null && !g.GetComponent<Renderer>().enabled) parts.Add("(hidden)");
		Console.WriteLine(string.Join(" ", parts).Replace("\n", "\\n"));
		foreach (Transform child in g.transform) Show(child.gameObject, indent + "  ");
	}
}
