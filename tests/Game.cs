// Plays the game as the example does: a scene built by its builder, then the example's commands.
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Game
{
	static StringWriter output;

	/// <summary>Loads the scene afresh and runs the commands; returns what was printed.</summary>
	public static string Play(int scene, string commands = "")
	{
		Scenes.Register();
		Input.mouseHeld = false;
		output = new StringWriter();
		Console.SetOut(output);
		Engine.Load(scene);
		return Run(commands);
	}

	/// <summary>Runs more commands in the scene as it stands; returns what they printed.</summary>
	public static string Run(string commands)
	{
		int from = output.GetStringBuilder().Length;
		foreach (string line in commands.Split('\n')) Program.Do(line);
		return output.ToString().Substring(from);
	}

	public static GameObject Get(string name)
	{
		return Engine.Named(name);
	}

	public static void At(float x, float y, Vector3 v)
	{
		Assert.Equal(x, v.x, 2);
		Assert.Equal(y, v.y, 2);
	}
}
