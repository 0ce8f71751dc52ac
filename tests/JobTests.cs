/*
 * Drives the example through one scripted session per feature, from splash and menu through mode
 * and theme choice, level play, dialogs, progress saving and the automatic step, checking scene
 * numbers, printed output, PlayerPrefs and the game's static fields. Each test inherits a fresh
 * start from GameTest, opens the scene it needs with Open and sends taps, drags, back presses and
 * waits through Play. Waits advance the game's clock so that delayed scene loads and saves happen
 * before the asserts. Output offsets taken from Printed before a step limit a check to what that
 * step alone printed.
 */
using System.Diagnostics;
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>
/// One test for each job of the game, played from the example's scenes.
/// </summary>
public class JobTests : GameTest
{
	[Fact]
	public void SplashSetsThePortraitScreenAndLoadsTheMenuAfterFiveSeconds ()
	{
		// Zeroing the orientation and sleep timeout and starting again means the asserts below can
		// pass only if the splash itself sets them.
		Screen.orientation = 0;
		Screen.sleepTimeout = 0;
		Program.Start ();
		// Together with the later wait this brackets the five-second load: at 4.5 seconds the
		// splash scene is still loaded, and at 5.2 the menu is.
		Play ("wait 4.5");
		Assert.Equal (0, Application.loadedLevel);
		Assert.Equal (ScreenOrientation.Portrait, Screen.orientation);
		Assert.Equal (SleepTimeout.NeverSleep, Screen.sleepTimeout);
		Assert.Equal (9f / 16f, Camera.main.aspect);
		Play ("wait 0.7");
		Assert.Equal (1, Application.loadedLevel);
	}

	[Fact]
	public void MusicToggleStopsAndPlaysTheBackgroundMusic ()
	{
		Open (1);
		Play ("tap Music");
		Assert.False (AppController.isMusic);
		Assert.Contains ("sound stopped: Bg Music", Printed);
		Assert.Equal ("Music off", GameObject.Find ("Music").GetComponent<SpriteRenderer> ().sprite.name);
		Play ("wait 0.3", "tap Music");
		Assert.True (AppController.isMusic);
		Assert.Equal ("Music", GameObject.Find ("Music").GetComponent<SpriteRenderer> ().sprite.name);
	}

	[Fact]
	public void BackKeyOnTheMenuTogglesTheRateDialogThenTheQuitDialogAndBlocksTheMenu ()
	{
		Open (1);
		Play ("back");
		Assert.Equal (1f, DialogState ("RateUsPanel"));
		// While the rate dialog is up, Play and Music taps do nothing: the scene stays 1 and music
		// stays on.
		Play ("tap Play", "tap Music", "wait 1");
		Assert.Equal (1, Application.loadedLevel);
		Assert.True (AppController.isMusic);
		Play ("back");
		Assert.Equal (0f, DialogState ("RateUsPanel"));
		// Once Rated is set, the back key opens the quit dialog instead of the rate dialog.
		PlayerPrefs.SetInt ("Rated", 1);
		Play ("back");
		Assert.Equal (1f, DialogState ("QuitPanel"));
		Assert.Equal (0f, DialogState ("RateUsPanel"));
	}

	[Fact]
	public void RateButtonMarksRatedOpensTheStoreAndHidesItsDialog ()
	{
		Open (1);
		Play ("tap Rate");
		Assert.Equal (1, PlayerPrefs.GetInt ("Rated"));
		Assert.Contains ("open URL: market://details?id=" + Scenes.GameId, Printed);
		Assert.Null (GameObject.Find ("RateUs"));
	}

	[Fact]
	public void QuitDialogsYesQuitsTheGame ()
	{
		// Rated is set before the menu opens, so the first back press goes straight to the quit
		// dialog.
		PlayerPrefs.SetInt ("Rated", 1);
		Open (1);
		Play ("back", "tap quit yes");
		Assert.True (Host.quit);
		Assert.Contains ("quit", Printed);
	}

	[Fact]
	public void CloseButtonClosesTheDialogAndClearsItsFlags ()
	{
		Open (1);
		Play ("back", "tap rate close");
		Assert.False (EscapeScript.isRatus);
		Assert.False (AppController.isExitDialoge);
		Assert.Equal (0f, DialogState ("RateUsPanel"));
		// Play working again after the close shows that the menu is no longer blocked.
		Play ("tap Play", "wait 1");
		Assert.Equal (2, Application.loadedLevel);
	}

	[Fact]
	public void NavigationShowsAnAdAndPicksTheModesScene ()
	{
		Open (1);
		Play ("tap Play", "wait 1");
		Assert.Equal (2, Application.loadedLevel);
		Assert.Contains ("interstitial", Printed);
		Play ("tap challenge mode", "wait 1");
		Assert.Equal (3, Application.loadedLevel);
		// Choosing challenge mode records scene 5 as the game scene to load once a theme is
		// picked.
		Assert.Equal (5, AppController.loadedLevelNum);
		Play ("back", "wait 1");
		Assert.Equal (2, Application.loadedLevel);
		// Only text printed from here on is searched, so the MainMenu check covers the second back
		// press alone.
		int start = Printed.Length;
		Play ("back", "wait 1");
		Assert.Equal (1, Application.loadedLevel);
		Assert.Contains ("MainMenu", Printed.Substring (start));
	}

	[Fact]
	public void ThemeLoadsTheChosenGameSceneWithItsSkin ()
	{
		Open (2);
		// Theme 2 is stored as 1, so the saved theme index is zero-based.
		Play ("tap Free Mode", "wait 1", "theme 2", "wait 1.5");
		Assert.Equal (4, Application.loadedLevel);
		Assert.Equal (1, PlayerPrefs.GetInt ("SelectedTheme"));
		Assert.Equal ("theme 2", GameObject.Find ("B").GetComponent<SpriteRenderer> ().sprite.name);
	}

	[Fact]
	public void LevelStartsAtTheModesSavedLevel ()
	{
		Open (4);
		// The key reads 0 and also exists, so opening the scene writes the mode's starting level.
		Assert.Equal (0, PlayerPrefs.GetInt ("easyUnBlockMe"));
		Assert.True (PlayerPrefs.HasKey ("easyUnBlockMe"));
		Assert.Equal (FirstLevel, Board ());
		Assert.Equal ("1", Label ("LevelNumber"));
		Assert.Equal (3, AppController.moves);
		// Saved progress is zero-based: a stored 1 shows level "2", whose par is 4 moves against
		// level one's 3.
		PlayerPrefs.SetInt ("difficultUnBlockMe", 1);
		Open (5);
		Assert.Equal ("2", Label ("LevelNumber"));
		Assert.Equal (4, AppController.moves);
		Assert.Equal ("B..GG.\nB.....\nAA.C.E\n...C.E\n.DDD..\n......", Board ());
	}

	[Fact]
	public void DragMovesATileAlongItsAxisAndCountsTheMove ()
	{
		Open (4);
		// A negative y drag moves down the printed board; C goes from rows 2-4 to rows 3-5 of
		// column 4.
		Play ("drag C 0 -1.2");
		Assert.Equal ("......\n......\nAAB...\n..B.C.\n....C.\nDDD.C.", Board ());
		Assert.Equal (1, AppController.movesConducted);
		GameObject grid = GameObject.Find ("Grid");
		// Grid children are row-major, six to a row: child 34 is row 5, column 4, now under C, and
		// child 16 is row 2, column 4, which C has left.
		Assert.True (grid.transform.GetChild (34).GetComponent<GridTileScript> ().isAccompanied);
		Assert.False (grid.transform.GetChild (16).GetComponent<GridTileScript> ().isAccompanied);
	}

	[Fact]
	public void UndoPutsTheLastTileBackAndGreysAtNoMoves ()
	{
		Open (4);
		Play ("drag C 0 -1.2", "tap B", "wait 0.1");
		Assert.True (GameObject.Find ("Undo").GetComponent<BoxCollider2D> ().enabled);
		Play ("tap Undo", "wait 0.1");
		Assert.Equal (1, AppController.movesConducted);
		// The second undo restores the starting board and count, and Undo then turns off and greys
		// out.
		Play ("tap Undo", "wait 0.1");
		Assert.Equal (FirstLevel, Board ());
		Assert.Equal (0, AppController.movesConducted);
		Assert.False (GameObject.Find ("Undo").GetComponent<BoxCollider2D> ().enabled);
		Assert.Equal (Color.gray, GameObject.Find ("Undo").GetComponent<SpriteRenderer> ().color);
	}

	[Fact]
	public void SolvingOpensTheSolvedDialogAndSavesProgress ()
	{
		Open (5);
		// Solving level one in challenge mode in its par of 3 saves the next level as 1, the
		// cleared marker as 1 and the record as 3, which earns three stars.
		SolveFirstLevel ();
		Assert.Contains ("sound: cheering", Printed);
		Assert.NotNull (GameObject.Find ("DialogBg"));
		Assert.Equal (1f, DialogState ("PuzzleSolved"));
		Assert.Equal (1, PlayerPrefs.GetInt ("difficultUnBlockMe"));
		Assert.Equal (1, PlayerPrefs.GetInt ("hardUnblockCleared"));
		Assert.Equal (3, PlayerPrefs.GetInt ("hardMovesLevel0"));
		Assert.NotNull (GameObject.Find ("db star 3"));
	}

	[Fact]
	public void SolvedDialogsNextStartsTheNextLevelAndHomeLeavesWithAnAd ()
	{
		Open (4);
		SolveFirstLevel ();
		Play ("tap next", "wait 0.5");
		Assert.Equal ("2", Label ("LevelNumber"));
		Assert.Equal (1, PlayerPrefs.GetInt ("easyUnblockCleared"));
		// These four drags solve level two in its par of 4, so home is tapped from the solved
		// state.
		Play ("drag G -2.2 0", "drag C 0 2.2", "drag E 0 -2.2", "drag A 4.4 0", "wait 1");
		int start = Printed.Length;
		Play ("tap home", "wait 1.5");
		Assert.Equal (2, Application.loadedLevel);
		Assert.Contains ("GameLoopEnd", Printed.Substring (start));
	}

	[Fact]
	public void ArrowsStepTheLevelAndTheLeftOneHidesOnLevelOne ()
	{
		Open (4);
		Assert.Null (GameObject.Find ("left"));
		Play ("tap right", "wait 1");
		Assert.Equal ("2", Label ("LevelNumber"));
		// Each arrow writes the stepped level back to the mode's key at once.
		Assert.Equal (1, PlayerPrefs.GetInt ("easyUnBlockMe"));
		Play ("tap left", "wait 1");
		Assert.Equal ("1", Label ("LevelNumber"));
		Assert.Equal (0, PlayerPrefs.GetInt ("easyUnBlockMe"));
	}

	[Fact]
	public void PauseBlocksTheBoardAndRestartReloadsTheLevel ()
	{
		Open (4);
		// The drag comes while the pause dialog is open, so the board must stay unchanged.
		Play ("tap Pause", "wait 0.3", "drag C 0 -1.2");
		Assert.Equal (1f, DialogState ("PauseDialog"));
		Assert.Equal (FirstLevel, Board ());
		Play ("tap pause close", "wait 0.1");
		// With no move made, refresh stays disabled; the drag below enables it.
		Assert.False (GameObject.Find ("refresh").GetComponent<BoxCollider2D> ().enabled);
		Play ("drag C 0 -1.2", "wait 0.1", "tap refresh", "wait 0.3");
		Assert.Equal (1f, DialogState ("RestartDialog"));
		int start = Printed.Length;
		Play ("tap button refresh", "wait 1.2");
		Assert.Contains ("GameLoopEnd", Printed.Substring (start));
		Assert.Equal (FirstLevel, Board ());
		Assert.Equal (0, AppController.movesConducted);
	}

	[Fact]
	public void ReplayShowsTheWarningWhichBlocksTheBoard ()
	{
		Open (4);
		// The drag lands while the warning is shown and must leave the board unchanged.
		Play ("tap replay", "drag C 0 -1.2");
		Assert.NotNull (GameObject.Find ("Warning"));
		Assert.Null (GameObject.Find ("ReplayPanel"));
		Assert.Equal (FirstLevel, Board ());
		Play ("tap warning no");
		Assert.False (AppController.isExitDialoge);
		Assert.NotNull (GameObject.Find ("ReplayPanel"));
	}

	[Fact]
	public void ChallengeShowsTheRecordAndItsStars ()
	{
		Open (5);
		Assert.Equal ("Record: -- /3", Label ("recordText"));
		Assert.Null (GameObject.Find ("star 1"));
		// A record of 5 against a par of 3 shows two stars but not the third.
		PlayerPrefs.SetInt ("hardMovesLevel0", 5);
		Open (5);
		Assert.Equal ("Record: 5/3", Label ("recordText"));
		Assert.NotNull (GameObject.Find ("star 2"));
		Assert.Null (GameObject.Find ("star 3"));
	}

	[Fact]
	public void NewRunGoesOnAtTheSavedLevelAndKeepsRated ()
	{
		Open (4);
		Play ("tap right", "wait 1");
		Open (1);
		Play ("tap Rate");
		// A separate process starts with fresh static state, so the saved level and rated flag can
		// reach it only through what the first run stored.
		var start = new ProcessStartInfo ("dotnet", Path.Combine (System.AppContext.BaseDirectory, "Example.dll")) {
			RedirectStandardInput = true,
			RedirectStandardOutput = true
		};
		using (Process run = Process.Start (start)) {
			// Closing input ends the command list, so ReadToEnd returns once the run has worked
			// through it.
			run.StandardInput.Write ("wait 5.2\nback\nback\ntap Play\nwait 1\ntap Free Mode\nwait 1\ntheme 1\nwait 1.5\nshow\n");
			run.StandardInput.Close ();
			string printed = run.StandardOutput.ReadToEnd ();
			run.WaitForExit ();
			Assert.Contains ("QuitPanel Open", printed);
			Assert.Contains ("LevelNumber: 2", printed);
		}
	}

	[Fact]
	public void AutoStepMovesTheTileOneCellAndHandsOnHalfASecondLater ()
	{
		Open (4);
		// Called directly, the step moves B up one cell, from rows 2-3 to rows 1-2; the counter
		// changes only half a second later.
		GameObject.Find ("B").GetComponent<ItemMovement> ().CheckAiMovement ();
		Assert.Equal ("......\n..B...\nAAB.C.\n....C.\n....C.\nDDD...", Board ());
		Assert.Equal (0, AppController.AITileCounter);
		Play ("wait 0.6");
		Assert.Equal (1, AppController.AITileCounter);
		Assert.Contains ("log: GameOver", Printed);
	}
}
