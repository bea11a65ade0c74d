using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts a new player at the menu, as the start command does, and plays lines as the player would.
public abstract class Play
{
	protected Play()
	{
		PlayerPrefs.DeleteAll();
		Program.Start();
	}

	// Plays the lines and returns what the game logged meanwhile.
	protected static string Do(params string[] lines)
	{
		StringWriter log = new StringWriter();
		TextWriter console = Console.Out;
		Console.SetOut(log);
		Array.ForEach(lines, Program.Do);
		Console.SetOut(console);
		return log.ToString();
	}

	protected static string[] Ui => Program.Ui().Split(Environment.NewLine);

	protected static T Find<T>() where T : Component => Engine.objects.Select(o => o.GetComponent<T>()).FirstOrDefault(c => c != null);

	protected static void Shows(params string[] lines) => Array.ForEach(lines, line => Assert.Contains(line, Ui));
}
