/*
 * Pins the game rules behind the job tests by playing exact drags on the first level and
 * presetting PlayerPrefs before a scene opens. The checks cover tile blocking and edge stops,
 * saved-progress rules, level wraparound, the RemoveAds switch and the automatic step's direction
 * choices.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// The rules that the jobs rest on: where tiles stop and snap, what counts as a move, how progress
/// and records are kept, the ads switch, and the automatic step's directions.
/// </summary>
public class RuleTests : GameTest
{
	[Fact]
	public void TilesStopAtOtherTilesAndAtTheBoardsEdge ()
	{
		Open (4);
		// A cannot pass B in column 2, and C moves only one cell before the bottom edge stops it.
		Play ("drag A 3 0", "drag C 0 -3.3");
		Assert.Equal ("......\n......\nAAB...\n..B.C.\n....C.\nDDD.C.", Board ());
		// B stops at the top edge after two cells, and D stops one cell right, against C in column
		// 4.
		Play ("drag B 0 3.3", "drag D 4.4 0");
		Assert.Equal ("..B...\n..B...\nAA....\n....C.\n....C.\n.DDDC.", Board ());
	}

	[Fact]
	public void TapOrShortDragIsNoMove ()
	{
		Open (4);
		Play ("tap B", "tap C", "tap A");
		Assert.Equal (FirstLevel, Board ());
		Play ("drag D 0.9 0");
		// The short drag shifts D one cell, yet the move count stays 0.
		Assert.Equal ("......\n......\nAAB.C.\n..B.C.\n....C.\n.DDD..", Board ());
		Assert.Equal (0, AppController.movesConducted);
	}

	[Fact]
	public void ClearedMarkerOnlyRisesAndTheBestMovesStayTheFewest ()
	{
		PlayerPrefs.SetInt ("hardUnblockCleared", 5);
		PlayerPrefs.SetInt ("hardMovesLevel0", 2);
		Open (5);
		// Solving in 3 against a stored best of 2 shows the old best, and neither the cleared
		// marker nor the best falls.
		Play ("drag B 0 2.2", "drag C 0 -1.2", "drag A 4.4 0", "wait 0.3");
		Assert.Equal ("2", Label ("PreviousMoves"));
		Play ("wait 0.5");
		Assert.Equal (5, PlayerPrefs.GetInt ("hardUnblockCleared"));
		Assert.Equal (1, PlayerPrefs.GetInt ("difficultUnBlockMe"));
		Assert.Equal (2, PlayerPrefs.GetInt ("hardMovesLevel0"));
	}

	[Fact]
	public void ProgressWrapsToTheFirstLevelAfterTheLast ()
	{
		// A stored 2499 is the last level, 2500; solving it wraps progress back to 0.
		PlayerPrefs.SetInt ("easyUnBlockMe", 2499);
		Open (4);
		Assert.Equal ("2500", Label ("LevelNumber"));
		SolveFirstLevel ();
		Assert.Equal (0, PlayerPrefs.GetInt ("easyUnBlockMe"));
		Assert.Equal (2500, PlayerPrefs.GetInt ("easyUnblockCleared"));
	}

	[Fact]
	public void RemoveAdsSkipsEveryAd ()
	{
		PlayerPrefs.SetInt ("RemoveAds", 1);
		Open (1);
		Play ("tap Play", "wait 1", "back", "wait 1");
		Open (4);
		SolveFirstLevel ();
		Play ("tap home", "wait 1.5");
		Assert.Equal (2, Application.loadedLevel);
		Assert.DoesNotContain ("ad:", Printed);
	}

	[Fact]
	public void AutoStepTestsUpAndDownOnTheLeadingCellsAndStepsLeftByOneCell ()
	{
		Open (4);
		Play ("drag B 0 2.2");
		GameObject.Find ("B").GetComponent<ItemMovement> ().CheckAiMovement ();
		// At the top edge B cannot go up, so it steps down one, to rows 1-2; the next call moves
		// it back up.
		Assert.Equal ("......\n..B...\nAAB.C.\n....C.\n....C.\nDDD...", Board ());
		GameObject.Find ("B").GetComponent<ItemMovement> ().CheckAiMovement ();
		Play ("drag A 2.2 0", "drag D 3.3 0");
		GameObject.Find ("A").GetComponent<ItemMovement> ().CheckAiMovement ();
		GameObject.Find ("D").GetComponent<ItemMovement> ().CheckAiMovement ();
		// Horizontal tiles step left by one cell: A from columns 2-3 to 1-2 and D from 3-5 to 2-4.
		Assert.Equal ("..B...\n..B...\n.AA.C.\n....C.\n....C.\n..DDD.", Board ());
	}
}
