/*
 * Builds in code the six scenes the host plays, and the level prefabs they spawn. Add must run
 * once, before the first load and outside a scene build, so the GameObjects it makes stay prefabs;
 * each scene method runs inside Host's build, so its objects join that scene. Every scene starts
 * from Common's camera and fade. The builders wire buttons to that fade and to scene numbers,
 * which are indexes into the order Add registers: 0 Splash, 1 MainMenu, 2 ModeSelect, 3
 * ThemeSelect, 4 Freemode, 5 Challenge. Dialogs are made off screen and are reached only through
 * their animator clips.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The six scenes and the level prefabs, built in code where the engine would load them from its
/// scene files. Closed dialogs wait off screen; their "Open" clip brings them on screen with local
/// z 1 and "Close" takes them back with z 0.
/// </summary>
public static class Scenes
{
	public const string GameId = "com.example.slidingblocks";

	/// <summary>
	/// Each layout is six rows of six cells; a letter marks a tile's cells and '.' an empty cell.
	/// In every layout 'A' lies on row 2, the row where FinishLine sits.
	/// </summary>
	static readonly string[][] layouts = {
		new[] { "......", "......", "AAB.C.", "..B.C.", "....C.", "DDD..." },
		new[] { "B..GG.", "B.....", "AA.C.E", "...C.E", ".DDD..", "......" },
		new[] { "..BCCC", "..B...", "AAB...", "......", "...D..", "EEED.." }
	};
	/// <summary>
	/// Par for each layout, at the same index as in layouts.
	/// </summary>
	static readonly int[] parMoves = { 3, 4, 4 };
	static readonly Sprite[] themes = { Blank ("theme 1"), Blank ("theme 2") };
	static readonly AudioClip click = Clip ("click");
	/// <summary>
	/// Shared by every game scene and filled by Add.
	/// </summary>
	static GameObject[] levels;
	static int[] par;

	/// <summary>
	/// Fills the engine's scene list and makes the level prefabs, once.
	/// </summary>
	public static void Add ()
	{
		// A second call does nothing, so prefabs and scenes are never added twice.
		if (levels != null)
			return;
		// Select passes each layout's index as Level's number, so the prefabs are named Level 1 to
		// Level 3.
		GameObject[] prefabs = layouts.Select (Level).ToArray ();
		// Only the first 100 entries are filled, cycling through the three prefabs. Entry 4 gives
		// 4 % 3 = 1, the second layout, with par 4; the remaining entries stay null and 0.
		levels = new GameObject[2500];
		par = new int[2500];
		for (int i = 0; i < 100; i++) {
			levels [i] = prefabs [i % prefabs.Length];
			par [i] = parMoves [i % prefabs.Length];
		}
		// The order of these calls fixes the scene indexes used by the level fields, Back and
		// LoadScene (0).
		Host.AddScene ("Splash", Splash);
		Host.AddScene ("MainMenu", MainMenu);
		Host.AddScene ("ModeSelect", ModeSelect);
		Host.AddScene ("ThemeSelect", ThemeSelect);
		// Game gets its own scene index, which becomes the level of the next button in the solved
		// dialog.
		Host.AddScene ("Freemode", () => Game (4));
		Host.AddScene ("Challenge", () => Game (5));
	}

	static void Splash ()
	{
		Common ();
		// Added after Common, so it lands on this scene's camera.
		Camera.main.gameObject.AddComponent<multiRez> ();
		GameObject splash = Make ("Splash", 0f, 0f);
		splash.AddComponent<splashScript> ();
		splash.AddComponent<PotraitKroScreneko> ().isPotrait = true;
	}

	static void MainMenu ()
	{
		Animator fade = Common ();
		AudioSource music = Make ("Bg Music", 0f, 0f).AddComponent<AudioSource> ();
		music.clip = Clip ("Bg Music");
		// isMusic is read once, when the scene is built.
		if (AppController.isMusic)
			music.Play ();
		// Level 2 is ModeSelect.
		SwitchScene play = Button<SwitchScene> ("Play", 0f, 1f);
		play.level = 2;
		play.isMainMenu = true;
		play.fadePanel = fade;
		Button<mainMenuMisic> ("Music", -1.5f, -2f).offMusic = Blank ("Music off");
		RateUsBtn rate = Button<RateUsBtn> ("Rate", 1.5f, -2f);
		rate.GameId = GameId;
		// RateUs stays at the origin and its panel child is the part that moves, so while the
		// dialog is closed the close button is at world (0, 19).
		rate.dialog = Make ("RateUs", 0f, 0f);
		Button<exitDialoge> ("rate close", 0f, -1f, Dialog ("RateUsPanel", rate.dialog.transform));
		GameObject quit = Make ("Quit", 0f, 0f);
		Transform quitPanel = Dialog ("QuitPanel", quit.transform);
		Button<exitScreen> ("quit yes", -1f, -1f, quitPanel).fadePanel = fade;
		Button<exitDialoge> ("quit close", 1f, -1f, quitPanel);
		EscapeScript back = Back (fade, 1);
		back.isMainMenu = true;
		back.rateUsDialog = rate.dialog;
		back.quitdialog = quit;
	}

	static void ModeSelect ()
	{
		Animator fade = Common ();
		Back (fade, 1);
		foreach (string mode in new[] { "Free Mode", "challenge mode" }) {
			// Both mode buttons load ThemeSelect (3); they differ only in name and height.
			SwitchScene button = Button<SwitchScene> (mode, 0f, mode == "Free Mode" ? 1f : -0.5f);
			button.level = 3;
			button.fadePanel = fade;
		}
		SwitchScene home = Button<SwitchScene> ("back", -2f, 4.5f);
		home.level = 1;
		home.fadePanel = fade;
	}

	static void ThemeSelect ()
	{
		Animator fade = Common ();
		Back (fade, 2);
		// The theme buttons call LoadTheme from their click event; this object only holds it.
		GameObject theme = Make ("Theme", 0f, 0f);
		// With the collider disabled, Utility.isClicked_2D never reports a press on this object;
		// Program's theme command reaches it through Find instead.
		theme.AddComponent<BoxCollider2D> ().enabled = false;
		theme.AddComponent<SwitchScene> ().fadePanel = fade;
		SwitchScene home = Button<SwitchScene> ("back", -2f, 4.5f);
		home.level = 2;
		home.fadePanel = fade;
	}

	static void Game (int scene)
	{
		Animator fade = Common ();
		Back (fade, 2);
		GameObject grid = Make ("Grid", 0f, 0f);
		grid.AddComponent<PlacementValues> ();
		// Cells are made in row order from the top left, so each sibling index equals row * 6 +
		// column, which GridTileScript and Program.Show rely on. For example, i = 14 is column 2,
		// row 2, at (-0.62, 1.08).
		for (int i = 0; i < 36; i++) {
			GameObject cell = Make ("cell " + i, Column (i % 6), Row (i / 6), grid.transform);
			cell.AddComponent<BoxCollider2D> ().size = new Vector2 (0.5f, 0.5f);
			cell.AddComponent<GridTileScript> ();
		}
		// x 3.1 is just right of column 5 (2.62), on the puzzle solver's row.
		Make ("FinishLine", 3.1f, Row (2)).AddComponent<BoxCollider2D> ().size = new Vector2 (0.4f, 0.8f);
		GameObject spawner = Make ("Level", 0f, 0f);
		// Both components hold the very arrays that Add filled.
		spawner.AddComponent<Data_Levels> ().levelValue = levels;
		spawner.AddComponent<movesData> ().levelMoves = par;

		Button<RestoreOneMove> ("Undo", -2f, 4.5f).grid = grid;
		// With a null parent this dialog is a root at y 20. Its buttons sit near y 16.5, outside
		// the camera's ±5 view, so presses on them fail until Open moves the panel.
		Transform pause = Dialog ("PauseDialog", null);
		Button<exitDialoge> ("pause close", 1f, -3.5f, pause);
		Home ("pause home", 1, pause, fade);
		Button<PauseGame> ("Pause", 2f, 4.5f).pauseDialoge = pause.gameObject;
		Transform restart = Dialog ("RestartDialog", null);
		Button<refreshLevel> ("button refresh", -1f, -3.5f, restart).fadePanel = fade;
		Button<exitDialoge> ("restart close", 1f, -3.5f, restart);
		Button<PauseGame> ("refresh", 0.7f, 4.5f).pauseDialoge = restart.gameObject;
		loadLevel left = Button<loadLevel> ("left", -2f, -3.5f);
		left.isLeft = true;
		left.fadePanel = fade;
		Button<loadLevel> ("right", 2f, -3.5f).fadePanel = fade;
		Label<setLevelNumber> ("LevelNumber", null);
		Label<UiTextManagement> ("MovesText", null);
		// Only Challenge (5) gets the record label and the three play-screen stars.
		if (scene == 5) {
			Label<UiTextManagement> ("recordText", null);
			Stars ("star", false, null);
		}

		GameObject replay = Make ("ReplayPanel", 0f, -4.5f);
		GameObject warning = Make ("Warning", 0f, -4.5f);
		warning.AddComponent<setDialogeBool> ();
		// Because it is deactivated during the build, the load's Switch skips it, and its scripts
		// get no Awake or OnEnable until it is activated.
		warning.SetActive (false);
		// Each of the two replay buttons holds the other panel in its warning field.
		Button<ReplayScript> ("replay", 0f, 0f, replay.transform).warning = warning;
		Button<ReplayScript> ("warning no", 0f, 0f, warning.transform).warning = replay;

		GameObject background = Make ("DialogBg", 0f, 0f);
		background.SetActive (false);
		Transform solved = Dialog ("PuzzleSolved", null);
		// Hidden the same way; once activated, it and its children wake together.
		solved.gameObject.SetActive (false);
		Button<ChangeSceneFromDialoge> ("next", 1f, -3.5f, solved).level = scene;
		Home ("home", 2, solved, fade);
		foreach (string label in new[] { "CurrentMoves", "PreviousMoves", "PerfectMoves" })
			Label<UiTextManagement> (label, solved);
		Stars ("db star", true, solved);
		GameObject camera = Camera.main.gameObject;
		cameraGameOverCheck check = camera.AddComponent<cameraGameOverCheck> ();
		check.puzzleSolved = solved.gameObject;
		check.dbBg = background;
		check.cheering = Clip ("cheering");
		camera.AddComponent<AudioSource> ();
	}

	/// <summary>
	/// A level prefab: each letter of the layout is a tile named after it, 'A' the puzzle solver. A
	/// 3-cell tile sits on its middle cell, a 2-cell one across on its right cell and one down on its
	/// upper cell, as ItemMovement.Start expects.
	/// </summary>
	static GameObject Level (string[] rows, int number)
	{
		// These objects are made outside a scene build, so they are prefabs that Instantiate
		// copies.
		GameObject level = new GameObject ("Level " + (number + 1));
		string board = string.Concat (rows);
		foreach (char letter in board.Distinct ().Where (c => c != '.')) {
			int[] cells = Enumerable.Range (0, 36).Where (i => board [i] == letter).ToArray ();
			// A tile lies across when its first and last cells share a row; for A's cells 12 and
			// 13, both give row 2.
			bool across = cells [0] / 6 == cells [cells.Length - 1] / 6;
			// In the first layout, C covers 16, 22 and 28 and sits on 22; B covers 14 and 20 and
			// sits on 14; A covers 12 and 13 and sits on 13.
			int place = across || cells.Length == 3 ? cells [1] : cells [0];
			GameObject tile = new GameObject (letter.ToString ());
			tile.tag = "Tiles";
			tile.transform.parent = level.transform;
			tile.transform.localPosition = new Vector3 (Column (place % 6), Row (place / 6), 0f);
			tile.AddComponent<SpriteRenderer> ();
			// The collider is 2 or 3 units long along the tile's axis and 0.8 across it.
			tile.AddComponent<BoxCollider2D> ().size = across ? new Vector2 (cells.Length, 0.8f) : new Vector2 (0.8f, cells.Length);
			tile.AddComponent<AudioSource> ().clip = click;
			ItemMovement movement = tile.AddComponent<ItemMovement> ();
			movement.tileSkinArray = themes;
			movement.canMovexAxis = across;
			movement.canMoveyAxis = !across;
			movement.isTwoTiler = cells.Length == 2;
			movement.isPuzzleSolver = letter == 'A';
		}
		return level;
	}

	static float Column (int column)
	{
		// Cells are 1.08 apart: column 0 is at -2.78 and column 5 at 2.62.
		return -2.78f + 1.08f * column;
	}

	static float Row (int row)
	{
		// Rows count down from the top: row 0 is at 3.24 and row 5 at -2.16.
		return 3.24f - 1.08f * row;
	}

	/// <summary>
	/// The camera, the AdMob object and the fade panel that every scene has; returns the fade.
	/// </summary>
	static Animator Common ()
	{
		GameObject camera = Make ("Main Camera", 0f, 0f);
		// Camera.main finds the camera by this tag. The camera keeps its default view of ±5 units,
		// and that view bounds where a pointer press can land.
		camera.tag = "MainCamera";
		camera.AddComponent<Camera> ();
		Make ("AdMob", 0f, 0f).AddComponent<GoogleMobileAdsDemoScript> ();
		return Make ("Fade", 0f, 0f).AddComponent<Animator> ();
	}

	static EscapeScript Back (Animator fade, int level)
	{
		EscapeScript back = Make ("Back Key", 0f, 0f).AddComponent<EscapeScript> ();
		back.fadePanel = fade;
		// GoToLevel is a scene index in Add's order.
		back.GoToLevel = level;
		return back;
	}

	static void Home (string name, int level, Transform dialog, Animator fade)
	{
		switchSceneDb home = Button<switchSceneDb> (name, -1f, -3.5f, dialog);
		home.level = level;
		home.isDialogueHomeBttn = true;
		home.fadePanel = fade;
	}

	/// <summary>
	/// Three stars: the first shows within par + 4 moves, the second within par + 2, the third at par.
	/// </summary>
	static void Stars (string name, bool isDbStar, Transform parent)
	{
		for (int i = 1; i <= 3; i++) {
			setStars star = Make (name + " " + i, 0f, 0f, parent).AddComponent<setStars> ();
			// i = 1, 2 and 3 give counters of 4, 2 and 0.
			star.starCounter = 6 - 2 * i;
			star.isDbStar = isDbStar;
		}
	}

	/// <summary>
	/// A dialog panel with its Open and Close clips, closed.
	/// </summary>
	static Transform Dialog (string name, Transform parent)
	{
		// Made at y 20, above the ±5 view, so the panel starts closed.
		Animator dialog = Make (name, 0f, 20f, parent).AddComponent<Animator> ();
		dialog.clips ["Open"] = new Vector3 (0f, 0f, 1f);
		dialog.clips ["Close"] = new Vector3 (0f, 20f, 0f);
		return dialog.transform;
	}

	/// <summary>
	/// A tappable button: a sprite, a collider and a click sound, with the script T.
	/// </summary>
	static T Button<T> (string name, float x, float y, Transform parent = null) where T : Component, new()
	{
		GameObject button = Make (name, x, y, parent);
		button.AddComponent<SpriteRenderer> ().sprite = Blank (name);
		// This 0.9 by 0.6 box is the area Utility.isClicked_2D accepts for the button.
		button.AddComponent<BoxCollider2D> ().size = new Vector2 (0.9f, 0.6f);
		button.AddComponent<AudioSource> ().clip = click;
		return button.AddComponent<T> ();
	}

	static T Label<T> (string name, Transform parent) where T : Component, new()
	{
		GameObject label = Make (name, 0f, 0f, parent);
		// Program.Show prints each Text under its object's name.
		label.AddComponent<Text> ();
		return label.AddComponent<T> ();
	}

	static GameObject Make (string name, float x, float y, Transform parent = null)
	{
		GameObject made = new GameObject (name);
		// The parent is set before the position: setting a parent keeps the world position, so
		// writing localPosition afterwards makes x and y relative to the parent.
		made.transform.parent = parent;
		made.transform.localPosition = new Vector3 (x, y, 0f);
		return made;
	}

	static Sprite Blank (string name)
	{
		// The sprite carries only its name.
		return new Sprite { name = name };
	}

	static AudioClip Clip (string name)
	{
		return new AudioClip { name = name };
	}
}
