using System.Collections;

/// <summary>
/// Shared state of the game, read and written by the scripts across scenes.
/// </summary>
public class AppController
{
	// Music starts on: the music button's sprite in the scene is the "on" icon.
	public static bool isMusic = true;
	public static bool isGameOver;
	public static bool isProcessing;
	public static bool isGamePause;
	public static bool isDialogue;
	public static bool isExitDialoge;
	public static bool chartBoostMainMenu;
	public static int selectedTheme;
	public static int levelPlaying;
	/// <summary>
	/// The spawned levels, which the automatic stepping walks through.
	/// </summary>
	public static ArrayList allTiles = new ArrayList ();
	public static int movesConducted;
	/// <summary>
	/// Undo history: the tiles' positions before each drag, the tiles, and the move counts before
	/// each drag, in step.
	/// </summary>
	public static ArrayList lastPosition = new ArrayList ();
	public static ArrayList lastTileMoved = new ArrayList ();
	public static ArrayList lastMovesConducted = new ArrayList ();
	public static int AITileCounter;
	/// <summary>
	/// Par moves of the level being played.
	/// </summary>
	public static int moves;
	/// <summary>
	/// Game scene chosen by a mode button, loaded after the theme is picked.
	/// </summary>
	public static int loadedLevelNum;
}
