using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Starts each test from the example's splash with empty PlayerPrefs and the game's static state
/// as a new run has it, and plays the player's commands through the example.
/// </summary>
public abstract class GameTest
{
	readonly StringWriter output = new StringWriter ();

	protected GameTest ()
	{
		PlayerPrefs.DeleteAll ();
		AppController.isMusic = true;
		AppController.selectedTheme = 0;
		AppController.AITileCounter = 0;
		EscapeScript.isRatus = false;
		Host.quit = false;
		Console.SetOut (output);
		Program.Start ();
	}

	/// <summary>
	/// All that was printed since the test began.
	/// </summary>
	protected string Printed {
		get { return output.ToString (); }
	}

	protected void Play (params string[] commands)
	{
		foreach (string command in commands)
			Program.Command (command);
	}

	/// <summary>
	/// Loads a scene as the scripts do, and lets it start.
	/// </summary>
	protected void Open (int scene)
	{
		Application.LoadLevel (scene);
		Play ("wait 0.3");
	}

	/// <summary>
	/// The board as the example's show prints it, a line a row.
	/// </summary>
	protected string Board ()
	{
		int start = Printed.Length;
		Play ("show");
		return string.Join ("\n", Printed.Substring (start).Split ('\n').Select (line => line.TrimEnd ('\r'))
			.Where (line => line.Length == 6 && line.All (c => c == '.' || char.IsUpper (c))));
	}

	protected static string Label (string name)
	{
		return GameObject.Find (name).GetComponent<UnityEngine.UI.Text> ().text;
	}

	protected static float DialogState (string name)
	{
		return GameObject.Find (name).transform.localPosition.z;
	}

	protected const string FirstLevel = "......\n......\nAAB.C.\n..B.C.\n....C.\nDDD...";

	/// <summary>
	/// Solves the first level in its par of 3 moves and lets the progress be saved.
	/// </summary>
	protected void SolveFirstLevel ()
	{
		Play ("drag B 0 2.2", "drag C 0 -1.2", "drag A 4.4 0", "wait 1");
	}
}
