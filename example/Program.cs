using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

/// <summary>
/// The start: plays the engine's part on the engine stand-in. Each line of standard input names what
/// is held for a number of frames (one if no number is given): the keys left, right and escape, and
/// objects to touch on the screen where the camera sees them. After each line it prints the scene's
/// name and each text that is shown.
/// </summary>
public static class Program
{
	static void Main()
	{
		Scenes.Register();
		Application.LoadLevel("launch");
		Console.Write(Shown());
		string line;
		while ((line = Console.ReadLine()) != null)
			Console.Write(Play(line));
	}

	public static string Play(string line)
	{
		int frames = 1;
		var keys = new List<string>();
		var touches = new List<Vector2>();
		var said = new StringBuilder();
		foreach (var word in line.Split(' ', StringSplitOptions.RemoveEmptyEntries))
		{
			var target = GameObject.Find(word);
			if (int.TryParse(word, out int n))
				frames = n;
			else if (word == "left" || word == "right" || word == "escape")
				keys.Add(word);
			else if (target)
				touches.Add(Camera.main.WorldToScreenPoint(target.transform.position));
			else
				said.AppendLine("nothing named " + word + " to touch");
		}
		Input.Hold(keys, touches);
		for (int i = 0; i < frames; i++)
			Application.Frame();
		return said + Shown();
	}

	/// <summary>The scene's name, then each shown text by its object's name; a shadow (…Shd) only
	/// repeats the text above it.</summary>
	static string Shown()
	{
		var shown = new StringBuilder("[" + Application.loadedLevelName + "]\n");
		foreach (var t in UnityEngine.Object.FindObjectsOfType<TextMesh>())
		{
			if (!t.gameObject.name.EndsWith("Shd") && t.text != "" && (!t.renderer || t.renderer.enabled))
				shown.AppendLine(t.gameObject.name + ": " + t.text.Replace("\n", " "));
		}
		return shown.ToString();
	}
}
