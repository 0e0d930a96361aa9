// The start: registers the scene builders, loads scene N (1 when none is given) and reads the
// commands of the README from standard input, playing the player's and the engine's part.
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
	public static void Main(string[] args)
	{
		Scenes.Register();
		Engine.Load(args.Length > 0 ? int.Parse(args[0]) : 1);
		string line;
		while ((line = Console.ReadLine()) != null) Do(line);
	}

	/// <summary>Runs one command line; the tests play through it too.</summary>
	public static void Do(string line)
	{
		string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0 || w[0].StartsWith("#")) return;
		switch (w[0])
		{
			case "wait":
				Frames((int)Math.Round(Number(w[1]) * 60));
				break;
			case "down":
				Input.mousePosition = new Vector3(Number(w[1]), Number(w[2]), 0);
				Input.mouseHeld = true;
				Engine.Frame();
				break;
			case "move":
				Vector3 from = Input.mousePosition, to = new Vector3(Number(w[1]), Number(w[2]), 0);
				int steps = w.Length > 3 ? int.Parse(w[3]) : 1;
				for (int i = 1; i <= steps; i++)
				{
					Input.mousePosition = from + (to - from) * ((float)i / steps);
					Engine.Frame();
				}
				break;
			case "up":
				Input.mouseHeld = false;
				Engine.Frame();
				break;
			case "key" when w.Length > 1 && w[1] == "escape":
				Input.keyHeld = KeyCode.Escape;
				Engine.Frame();
				Input.keyHeld = KeyCode.None;
				break;
			case "send":
				GameObject target = GameObject.Find(w[1]);
				if (target == null) { Console.WriteLine("no active object " + w[1]); break; }
				target.SendMessage(w[2], w.Length > 3 ? int.Parse(w[3]) : null);
				Engine.Frame();
				break;
			case "show":
				Show(w[1]);
				break;
			default:
				Console.WriteLine("unknown command: " + line);
				break;
		}
	}

	static float Number(string s)
	{
		return float.Parse(s, CultureInfo.InvariantCulture);
	}

	static void Frames(int n)
	{
		for (int i = 0; i < n; i++) Engine.Frame();
	}

	static void Show(string name)
	{
		GameObject g = Engine.Named(name);
		if (g == null) { Console.WriteLine("no object " + name); return; }
		string text = string.Format("{0}: {1}, position {2}, local {3}, scale {4}", name, g.activeInHierarchy ? "active" : "inactive",
			g.transform.position, g.transform.localPosition, g.transform.localScale);
		SpriteRenderer sprite = g.GetComponent<SpriteRenderer>();
		if (sprite != null) text += string.Format(CultureInfo.InvariantCulture, ", alpha {0:0.00}, order {1}, mask {2}", sprite.color.a, sprite.sortingOrder, sprite.maskInteraction);
		Image image = g.GetComponent<Image>();
		if (image != null) text += string.Format(CultureInfo.InvariantCulture, ", image alpha {0:0.00}, fill {1:0.00}", image.color.a, image.fillAmount);
		Console.WriteLine(text);
	}
}
