using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Does the engine's part for the stand-in in stubs/: fills the scene list, loads the splash and
/// plays the player's commands from standard input, one a line, at 30 frames a second.
/// </summary>
public static class Program
{
	const string help = "commands: tap NAME | drag NAME DX DY | back | theme N | wait SECONDS | show";

	public static void Main ()
	{
		Start ();
		for (string line; !Host.quit && (line = Console.ReadLine ()) != null;)
			Command (line);
	}

	/// <summary>
	/// Fills the scene list once and loads scene 0.
	/// </summary>
	public static void Start ()
	{
		Scenes.Add ();
		SceneManager.LoadScene (0);
		Host.Frame ();
	}

	/// <summary>
	/// Plays one of the player's commands; an unknown one prints the list.
	/// </summary>
	public static void Command (string line)
	{
		string[] words = line.Trim ().Split (' ');
		string rest = string.Join (" ", words.Skip (1));
		switch (words [0]) {
		case "tap":
			if (Press (rest))
				Release ();
			break;
		case "drag":
			string name = string.Join (" ", words.Skip (1).Take (words.Length - 3));
			if (!Press (name))
				break;
			Vector3 start = Input.mousePosition;
			Vector3 move = new Vector3 (float.Parse (words [words.Length - 2]), float.Parse (words [words.Length - 1]), 0f);
			int steps = (int)Math.Ceiling (Math.Max (Math.Abs (move.x), Math.Abs (move.y)) / 0.1f);
			for (int i = 1; i <= steps; i++) {
				Input.SetPointer (start + new Vector3 (move.x * i / steps, move.y * i / steps, 0f), true);
				Host.Frame ();
			}
			Release ();
			break;
		case "back":
			Input.SetKey (KeyCode.Escape, true);
			Host.Frame ();
			Input.SetKey (KeyCode.Escape, false);
			Host.Frame ();
			break;
		case "theme":
			GameObject theme = GameObject.Find ("Theme");
			if (theme == null)
				Console.WriteLine ("no theme buttons here");
			else
				theme.GetComponent<SwitchScene> ().LoadTheme (int.Parse (rest));
			break;
		case "wait":
			for (float time = 0f; time < float.Parse (rest) - 0.001f; time += Host.frameTime)
				Host.Frame ();
			break;
		case "show":
			Show ();
			break;
		default:
			Console.WriteLine (help);
			break;
		}
	}

	/// <summary>
	/// Pointer down on the named object, for one frame; false when it is not there to be touched.
	/// </summary>
	static bool Press (string name)
	{
		GameObject target = GameObject.Find (name);
		if (target == null) {
			Console.WriteLine ("no " + name + " here");
			return false;
		}
		if (!Input.SetPointer (target.transform.position, true)) {
			Console.WriteLine (name + " is off screen");
			return false;
		}
		Host.Frame ();
		return true;
	}

	static void Release ()
	{
		Input.SetPointer (Input.mousePosition, false);
		Host.Frame ();
	}

	/// <summary>
	/// What the screen shows: the scene and the screen's settings, the labels, the board with each tile's letter, the stars
	/// and the buttons on screen, greyed ones marked.
	/// </summary>
	static void Show ()
	{
		Console.WriteLine ("scene " + Application.loadedLevel + " " + Application.loadedLevelName);
		Console.WriteLine ("screen: " + Screen.orientation + ", aspect " + Camera.main.aspect + (Screen.sleepTimeout == SleepTimeout.NeverSleep ? ", never sleeps" : string.Empty));
		foreach (Text label in UnityEngine.Object.FindObjectsOfType<Text> ())
			Console.WriteLine (label.gameObject.name + ": " + label.text);
		GameObject grid = GameObject.Find ("Grid");
		GameObject[] tiles = GameObject.FindGameObjectsWithTag ("Tiles");
		if (grid != null) {
			for (int row = 0; row < 6; row++) {
				char[] cells = new char[6];
				for (int column = 0; column < 6; column++) {
					Bounds cell = grid.transform.GetChild (row * 6 + column).GetComponent<Collider2D> ().bounds;
					GameObject tile = tiles.FirstOrDefault (t => t.GetComponent<Collider2D> ().bounds.Intersects (cell));
					cells [column] = tile == null ? '.' : tile.name [0];
				}
				Console.WriteLine (new string (cells));
			}
			if (tiles.Length > 0)
				Console.WriteLine ("tiles wear " + tiles [0].GetComponent<SpriteRenderer> ().sprite.name);
		}
		var stars = UnityEngine.Object.FindObjectsOfType<setStars> ().Select (s => s.gameObject.name);
		Console.WriteLine ("stars: " + string.Join (", ", stars));
		var buttons = UnityEngine.Object.FindObjectsOfType<SpriteRenderer> ()
			.Where (r => r.gameObject.tag != "Tiles" && r.GetComponent<Collider2D> () && OnScreen (r.transform.position))
			.Select (r => r.gameObject.name + (r.color.Equals (Color.gray) ? " (greyed)" : string.Empty));
		Console.WriteLine ("buttons: " + string.Join (", ", buttons));
	}

	static bool OnScreen (Vector3 point)
	{
		Camera camera = Camera.main;
		return Math.Abs (point.x) <= camera.orthographicSize * camera.aspect && Math.Abs (point.y) <= camera.orthographicSize;
	}
}
