using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Plays the game through the host's commands, as a player would, from empty preferences.</summary>
public abstract class Play
{
	readonly StringWriter output = new StringWriter();

	protected Play(string scene)
	{
		Console.SetOut(output);
		// The static level of a fresh start of the app.
		AccelerometerCalibrator.level = Vector3.zero;
		Host.Start(null);
		if (scene != null)
			Do("load " + scene);
	}

	protected static void Do(params string[] lines)
	{
		foreach (string line in lines)
			Host.Do(line);
	}

	protected static GameObject Obj(string name) { return Host.Find(name); }

	protected static bool Shown(string name) { return Obj(name).activeInHierarchy; }

	protected static float Fill(string name) { return Obj(name).GetComponent<Image>().fillAmount; }

	protected static string Text(string name) { return Obj(name).GetComponent<Text>().text; }

	/// <summary>What was printed since the last call.</summary>
	protected string Printed()
	{
		string s = output.ToString();
		output.GetStringBuilder().Clear();
		return s;
	}
}
