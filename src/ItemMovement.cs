/*
 * Drives one sliding block, from the player's drag and from a chained automatic pass. On a press,
 * Update pushes undo entries into the shared AppController lists. On each drag frame it finds the
 * grid cell the block overlaps by collider intersection and asks that cell's GridTileScript
 * whether the block may move; the block then either follows the pointer within clamp limits or is
 * pinned to a neighbouring cell. On release it counts the move, snaps to a cell, clamps, checks
 * the finish line and refreshes grid occupancy through the grid's ValuesPlacer message.
 * CheckAiMovement, AIxMovement, AIyMovement and MoveNextTile walk AppController.allTiles one block
 * at a time, with a 0.5 s wait after each block that moves.
 */
using UnityEngine;
using System.Collections;

public class ItemMovement : MonoBehaviour
{

	/// <summary>
	/// Indexed by AppController.selectedTheme in Start, and only when the array is non-empty.
	/// </summary>
	public Sprite[] tileSkinArray;
	/// <summary>
	/// The two axis flags also choose which Start nudges, drag branches, snaps and clamp ranges
	/// apply; CheckAiMovement tests only x when both are set.
	/// </summary>
	public bool canMovexAxis;
	public bool canMoveyAxis;
	/// <summary>
	/// True from the frame a press on this block is seen until release, so a held press does not
	/// push undo entries again mid-drag.
	/// </summary>
	public bool detected;
	/// <summary>
	/// Block position minus pointer position at press time, added back each drag frame so the grab
	/// point stays under the pointer.
	/// </summary>
	private Vector3 offset;
	public GameObject grid;
	/// <summary>
	/// initPos is the pointer at press; lastMousePos is the pointer on the last drag frame, and
	/// release compares the two to choose the snap direction.
	/// </summary>
	private Vector2 initPos, lastMousePos;
	/// <summary>
	/// Local position at press; release counts a move only if the block ends more than 1 unit from
	/// it on its axis.
	/// </summary>
	private Vector3 tileInitPos;
	/// <summary>
	/// Index of the grid child picked by the latest intersection scan; release snapping reuses
	/// whatever the last drag frame left here.
	/// </summary>
	private int counter;
	/// <summary>
	/// Reset to false every drag frame, so inside the 0.3 dead zone around initPos the block does
	/// not follow the pointer.
	/// </summary>
	public bool canMove;
	/// <summary>
	/// Selects the alternative offsets (0.43, 0.65, 0.5) and the wider clamp ranges used for this
	/// block.
	/// </summary>
	public bool isTwoTiler;
	/// <summary>
	/// Only a block with this set looks up FinishLine and can end the puzzle.
	/// </summary>
	public bool isPuzzleSolver;
	public GameObject finishLine;
	public bool moveTileOutTheScreen;
	public ArrayList thisTileMovement;

	// Use this for initialization
	void Start ()
	{
		moveTileOutTheScreen = false;
		if (tileSkinArray.Length > 0)
			gameObject.GetComponent<SpriteRenderer> ().sprite = tileSkinArray [AppController.selectedTheme];
		thisTileMovement = new ArrayList ();
		// Every block's Start resets the move count and the three undo lists, so they are empty
		// for the scene however many blocks run Start.
		AppController.movesConducted = 0;
		// Start nudges: a two-tiler on x ends 0.43 left; a two-tiler on y goes 0.5 down and,
		// through the y branch below, 0.1 right; a single block on either axis goes 0.1 right.
		if (isTwoTiler) {
			if (canMovexAxis)
				transform.position = new Vector3 (transform.position.x - 0.43f, transform.position.y, transform.position.z);
			if (canMoveyAxis)
				transform.position = new Vector3 (transform.position.x, transform.position.y - 0.5f, transform.position.z);
		}
		if (canMoveyAxis)
			transform.position = new Vector3 (transform.position.x + 0.1f, transform.position.y, transform.position.z);
		if (canMovexAxis && !isTwoTiler) {
			
			transform.position = new Vector3 (transform.position.x + 0.1f, transform.position.y, transform.position.z);
		}
		AppController.lastPosition = new ArrayList ();
		AppController.lastTileMoved = new ArrayList ();
		AppController.lastMovesConducted = new ArrayList ();
		if (isPuzzleSolver)
			finishLine = GameObject.Find ("FinishLine");
		grid = GameObject.Find ("Grid");
		// Occupancy is refreshed after the nudge, so the cells see the block where it now sits.
		GridPlacement ();
	}

	// Update is called once per frame
	void Update ()
	{
		// Slides the block right at 15 units per second. The stop is re-scheduled every frame
		// while the flag is set, and the first scheduled stopTheTile clears it about 0.5 s later,
		// after roughly 7.5 units of travel.
		if (moveTileOutTheScreen)
		{
			transform.Translate(Vector2.right * 15f * Time.deltaTime);
			Invoke("stopTheTile",0.5f);
		}
		// A press starts a drag only when no exit dialog, pause or game over is active and this
		// block is not already being dragged.
		if (Utility.isClicked_2D (GetComponent<Collider2D> ()) && !AppController.isExitDialoge && !detected && !AppController.isGameOver && !AppController.isGamePause) {

			detected = true;
			//***Added sound*******
			if (AppController.isMusic)
				GetComponent<AudioSource> ().Play ();

			tileInitPos = transform.localPosition;
			// The undo entries are pushed before the drag moves the tile, so the lists always
			// grow together and undo restores the position from before the drag.
			AppController.lastPosition.Add (transform.localPosition);
			AppController.lastTileMoved.Add (gameObject);
			AppController.lastMovesConducted.Add (AppController.movesConducted);

			// Example: block at y 1.0 and pointer at 1.4 give offset.y -0.4; a later pointer y of
			// 0.9 puts the block at 0.5, keeping the same gap.
			offset = new Vector2 (transform.localPosition.x - (Utility.getPositionVector2 ()).x, (transform.localPosition.y - (Utility.getPositionVector2 ()).y));
			initPos = Utility.getPositionVector2 ();
		}

		if (detected) {
			canMove = false;
			if (canMoveyAxis) {
				// Downward drag past 0.3: the scan has no break, so counter ends on the last
				// intersecting cell, which is tested with the fourth direction flag. If blocked,
				// the block is pinned to the y of the cell six indices lower, 0.5 further down for
				// a two-tiler.
				if (initPos.y - 0.3f > Utility.getPositionVector2 ().y) {
					for (int i = 0; i < grid.transform.childCount; i++) {
						if (GetComponent<Collider2D> ().bounds.Intersects (grid.transform.GetChild (i).gameObject.GetComponent<Collider2D> ().bounds)) {
							counter = i;
						}
					}
					canMove = grid.transform.GetChild (counter).gameObject.GetComponent<GridTileScript> ().canObjectMove (false, false, false, true);
					if (!canMove) {
						if (!isTwoTiler)
							transform.localPosition = new Vector3 (transform.localPosition.x, (grid.transform.GetChild (counter - 6)).transform.localPosition.y, transform.localPosition.z);
						else
							transform.localPosition = new Vector3 (transform.localPosition.x, (grid.transform.GetChild (counter - 6)).transform.localPosition.y - 0.5f, transform.localPosition.z);}
				} else if (initPos.y + 0.3f < (Utility.getPositionVector2 ()).y) {// move up
					// Upward drag: the break keeps the first intersecting cell, which is tested
					// with the third flag. If blocked, the block is pinned to the cell six indices
					// higher.
					for (int i = 0; i < grid.transform.childCount; i++) {
						if (GetComponent<Collider2D> ().bounds.Intersects (grid.transform.GetChild (i).gameObject.GetComponent<Collider2D> ().bounds)) {
							counter = i;
							break;
						}
					}
					canMove = grid.transform.GetChild (counter).gameObject.GetComponent<GridTileScript> ().canObjectMove (false, false, true, false);
					if (!canMove) {
						if (!isTwoTiler)
							transform.localPosition = new Vector3 (transform.localPosition.x, (grid.transform.GetChild (counter + 6)).transform.localPosition.y, transform.localPosition.z);
						else
							transform.localPosition = new Vector3 (transform.localPosition.x, (grid.transform.GetChild (counter + 6)).transform.localPosition.y + 0.5f, transform.localPosition.z);
					}
				}
				if (canMove) {
					if (!isTwoTiler)
						transform.localPosition = new Vector3 (transform.localPosition.x, Mathf.Clamp (offset.y + (Utility.getPositionVector2 ()).y, -1.03f, 2.19f), transform.position.z);
					else
						transform.localPosition = new Vector3 (transform.localPosition.x, Mathf.Clamp (offset.y + (Utility.getPositionVector2 ()).y, -1.601164f, 2.73f), transform.position.z);
				}
			}

			if (canMovexAxis) {
				// Leftward drag: the first intersecting cell is tested with the second flag. If
				// blocked, a single block is pinned to the x of the next-index cell and a
				// two-tiler to this cell's x plus 0.65.
				if (initPos.x - 0.3f > Utility.getPositionVector2 ().x) {
					for (int i = 0; i < grid.transform.childCount; i++) {
						if (GetComponent<Collider2D> ().bounds.Intersects (grid.transform.GetChild (i).gameObject.GetComponent<Collider2D> ().bounds)) {
							counter = i;
							break;
						}
					}
					canMove = grid.transform.GetChild (counter).gameObject.GetComponent<GridTileScript> ().canObjectMove (false, true, false, false);
					if (!canMove) {
						if (!isTwoTiler)
							transform.localPosition = new Vector3 (grid.transform.GetChild (counter + 1).transform.localPosition.x, transform.localPosition.y, transform.localPosition.z);
						else
							transform.localPosition = new Vector3 (grid.transform.GetChild (counter).transform.localPosition.x + 0.65f, transform.localPosition.y, transform.localPosition.z);
					}
				} else if (initPos.x + 0.3f < (Utility.getPositionVector2 ()).x) {
					// Rightward drag: the last intersecting cell is tested with the first flag. If
					// blocked, a single block is pinned to the previous-index cell's x and a
					// two-tiler to this cell's x minus 0.43.
					for (int i = 0; i < grid.transform.childCount; i++) {
						if (GetComponent<Collider2D> ().bounds.Intersects (grid.transform.GetChild (i).gameObject.GetComponent<Collider2D> ().bounds)) {
							counter = i;
						}
					}
					canMove = grid.transform.GetChild (counter).gameObject.GetComponent<GridTileScript> ().canObjectMove (true, false, false, false);
					if (!canMove) {
						if (!isTwoTiler)
							transform.localPosition = new Vector3 (grid.transform.GetChild (counter - 1).transform.localPosition.x, transform.localPosition.y, transform.localPosition.z);
						else
							transform.localPosition = new Vector3 (grid.transform.GetChild (counter).transform.localPosition.x - 0.43f, transform.localPosition.y, transform.localPosition.z);
					}
				}
				if (canMove) {
					if (!isTwoTiler)
						transform.localPosition = new Vector3 (Mathf.Clamp (offset.x + (Utility.getPositionVector2 ()).x, -1.87f, 1.44f), transform.localPosition.y, transform.position.z);
					else
						transform.localPosition = new Vector3 (Mathf.Clamp (offset.x + (Utility.getPositionVector2 ()).x, -2.15f, 2.24f), transform.localPosition.y, transform.position.z);
				}
			}
			// Recorded only during a drag, so release judges direction by the last drag frame
			// rather than the release frame.
			lastMousePos = Utility.getPositionVector2 ();
		}
		// Runs only for the block that set detected, in this order: move count, snap, clamp,
		// finish-line check, occupancy refresh.
		if (Utility.getTouched_Phase2D (0) == TouchPhase.Ended && detected) {
			

			if (canMovexAxis) {
				// Example: pressed at x 0.2 and ended at 1.3, the 1.1 distance counts a move;
				// ending at 1.1 gives 0.9 and is not counted.
				if (transform.localPosition.x > tileInitPos.x + 1f || transform.localPosition.x < tileInitPos.x - 1f)
					AppController.movesConducted++;
				// Snaps by pointer direction, not block position. A single block dragged right
				// lands on the cell one index before counter and dragged left one index after,
				// both 0.1 right of that cell's x, the same shift Start applies. A two-tiler lands
				// on counter itself, 0.43 left or 0.65 right. Inside the 0.3 dead zone no snap
				// happens.
				if (isTwoTiler) {
					if (lastMousePos.x > initPos.x + 0.3f)
						transform.localPosition = new Vector3 (grid.transform.GetChild (counter).transform.localPosition.x - 0.43f, grid.transform.GetChild (counter).transform.localPosition.y, transform.localPosition.z);
					else if (lastMousePos.x < initPos.x - 0.3f)
						transform.localPosition = new Vector3 (grid.transform.GetChild (counter).transform.localPosition.x + 0.65f, grid.transform.GetChild (counter).transform.localPosition.y, transform.localPosition.z);
				} else {
					if (lastMousePos.x > initPos.x + 0.3f)
						transform.localPosition = new Vector3 (grid.transform.GetChild (counter - 1).transform.localPosition.x + 0.1f, grid.transform.GetChild (counter - 1).transform.localPosition.y, transform.localPosition.z);
					else if (lastMousePos.x < initPos.x - 0.3f)
						transform.localPosition = new Vector3 (grid.transform.GetChild (counter + 1).transform.localPosition.x + 0.1f, grid.transform.GetChild (counter + 1).transform.localPosition.y, transform.localPosition.z);
				}

			} 

			if (canMoveyAxis) {
				if (transform.localPosition.y > tileInitPos.y + 1f || transform.localPosition.y < tileInitPos.y - 1f)
					AppController.movesConducted++;
				if (isTwoTiler) {
					// Snapping uses the last pointer position next to the drag start: past 0.3
					// down the tile goes to the row offset by minus 6, past 0.3 up by plus 6.
					if (lastMousePos.y < initPos.y - 0.3f)
						transform.localPosition = new Vector3 (grid.transform.GetChild (counter - 6).transform.localPosition.x + 0.1f, grid.transform.GetChild (counter - 6).transform.localPosition.y - 0.5f, transform.localPosition.z);
					else if (lastMousePos.y > initPos.y + 0.3f)
						transform.localPosition = new Vector3 (grid.transform.GetChild (counter + 6).transform.localPosition.x + 0.1f, grid.transform.GetChild (counter + 6).transform.localPosition.y + 0.5f, transform.localPosition.z);
				} else {
					if (lastMousePos.y < initPos.y - 0.3f)
						transform.localPosition = new Vector3 (grid.transform.GetChild (counter - 6).transform.localPosition.x + 0.1f, grid.transform.GetChild (counter - 6).transform.localPosition.y, transform.localPosition.z);
					else if (lastMousePos.y > initPos.y + 0.3f)
						transform.localPosition = new Vector3 (grid.transform.GetChild (counter + 6).transform.localPosition.x + 0.1f, grid.transform.GetChild (counter + 6).transform.localPosition.y, transform.localPosition.z);
				}
			}

			// The final clamp uses the release limits for the block's size; for example, a single
			// block snapped to x 1.9 ends at 1.67.
			if (canMovexAxis) {
				
				if (isTwoTiler)
					transform.localPosition = new Vector3 (Mathf.Clamp (transform.localPosition.x, -2.159f, 2.12f), transform.localPosition.y, transform.localPosition.z);
				else
					transform.localPosition = new Vector3 (Mathf.Clamp (transform.localPosition.x, -1.61f, 1.67f), transform.localPosition.y, transform.localPosition.z);
				
			}
			if (canMoveyAxis) {
				if (isTwoTiler)
					transform.localPosition = new Vector3 (transform.localPosition.x, Mathf.Clamp (transform.localPosition.y, -1.55f, 2.71f), transform.localPosition.z);
				else
					transform.localPosition = new Vector3 (transform.localPosition.x, Mathf.Clamp (transform.localPosition.y, -1.03f, 2.19f), transform.localPosition.z);
				
				
			}

			// Clearing detected lets a later press start a new drag; isGameOver, set below on a
			// solve, stops presses on every block until LoadNextPuzzle clears it.
			detected = false;
			canMove = false;
			if (isPuzzleSolver) {
				// Solved when the block's collider overlaps FinishLine's after snapping and
				// clamping.
				if (GetComponent<Collider2D> ().bounds.Intersects (finishLine.GetComponent<Collider2D> ().bounds)) {
					// success, game over sequence come here
					Camera.main.GetComponent<cameraGameOverCheck>().SetDbBg();
					moveTileOutTheScreen = true;
					AppController.isGameOver = true;
					// Progress is saved half a second later, while the block slides off.
					Invoke("LoadNextPuzzle",0.5f);
				}
			}
			// Runs after the final position is set, so occupancy matches where the block rests.
			GridPlacement ();
		}

	}
	public void stopTheTile()
	{
		moveTileOutTheScreen = false;
	}
	void LoadNextPuzzle()
	{
		// levelPlaying is advanced first, so in the hard branch the just-finished level is
		// levelPlaying - 1. In both branches the Cleared key keeps the highest level reached and
		// the UnBlockMe key always gets the current one. From 2500 on, the current level wraps to
		// 0.
		AppController.levelPlaying++;
		if (Application.loadedLevelName == "Freemode") {
			if (!PlayerPrefs.HasKey ("easyUnblockCleared")) {
				PlayerPrefs.SetInt ("easyUnblockCleared", AppController.levelPlaying);
				PlayerPrefs.SetInt ("easyUnBlockMe", AppController.levelPlaying);
				PlayerPrefs.Save ();
			} else if (AppController.levelPlaying > PlayerPrefs.GetInt ("easyUnblockCleared")) {
				PlayerPrefs.SetInt ("easyUnblockCleared", AppController.levelPlaying);
				PlayerPrefs.SetInt ("easyUnBlockMe", AppController.levelPlaying);
				PlayerPrefs.Save ();	
			} else {
				PlayerPrefs.SetInt ("easyUnBlockMe", AppController.levelPlaying);
				PlayerPrefs.Save ();	
			}
			if(AppController.levelPlaying>=2500)
			{
				AppController.levelPlaying=0;
				PlayerPrefs.SetInt ("easyUnBlockMe", AppController.levelPlaying);
				PlayerPrefs.Save ();	
			}
		} else {
			
			// The best count per finished level keeps the lower value: finishing level 4 in 12
			// moves replaces a stored 15 but leaves a stored 10.
			if(PlayerPrefs.HasKey("hardMovesLevel"+(AppController.levelPlaying-1)))
			{
				if(PlayerPrefs.GetInt("hardMovesLevel"+(AppController.levelPlaying-1))> AppController.movesConducted)
				{
					PlayerPrefs.SetInt ("hardMovesLevel"+(AppController.levelPlaying-1), AppController.movesConducted);
					PlayerPrefs.Save ();	
				}
			}	else {
				PlayerPrefs.SetInt ("hardMovesLevel"+(AppController.levelPlaying-1), AppController.movesConducted);
				PlayerPrefs.Save ();
			}
		
			if (!PlayerPrefs.HasKey ("hardUnblockCleared")) {
				PlayerPrefs.SetInt ("hardUnblockCleared", AppController.levelPlaying);
				PlayerPrefs.SetInt ("difficultUnBlockMe", AppController.levelPlaying);
				PlayerPrefs.Save ();
			} else if (AppController.levelPlaying > PlayerPrefs.GetInt ("hardUnblockCleared")) {
				PlayerPrefs.SetInt ("hardUnblockCleared", AppController.levelPlaying);
				PlayerPrefs.SetInt ("difficultUnBlockMe", AppController.levelPlaying);
				PlayerPrefs.Save ();	
			} else {
				PlayerPrefs.SetInt ("difficultUnBlockMe", AppController.levelPlaying);
				PlayerPrefs.Save ();	
			}
			if(AppController.levelPlaying>=2500)
			{
				AppController.levelPlaying=0;
				PlayerPrefs.SetInt ("difficultUnBlockMe", AppController.levelPlaying);
				PlayerPrefs.Save ();	
			}
		}
		// Clearing the flag here re-enables presses on all blocks.
		AppController.isGameOver = false;
	}

	void GridPlacement ()
	{
		// SendMessage reaches every component on the grid object that has ValuesPlacer, so the
		// cells' isAccompanied flags are recomputed from all tagged blocks.
		grid.SendMessage ("ValuesPlacer");
	}


	/// <summary>
	/// Entry for this block's step in the automatic pass. If no move is possible, the pass goes
	/// straight to the next block without the 0.5 s wait.
	/// </summary>
	public void CheckAiMovement ()
	{
		if (canMovexAxis) {
			// The last intersecting cell is used to test moving right or down and the first one to
			// test left or up, which are the leading edges of the tile in those directions.
			for (int i = 0; i < grid.transform.childCount; i++) {
				if (GetComponent<Collider2D> ().bounds.Intersects (grid.transform.GetChild (i).gameObject.GetComponent<Collider2D> ().bounds)) {
					counter = i;
				}
			}
			bool right = grid.transform.GetChild (counter).gameObject.GetComponent<GridTileScript> ().canObjectMove (true, false, false, false);
			for (int i = 0; i < grid.transform.childCount; i++) {
				if (GetComponent<Collider2D> ().bounds.Intersects (grid.transform.GetChild (i).gameObject.GetComponent<Collider2D> ().bounds)) {
					counter = i;
					break;
				}
			}
			bool left = grid.transform.GetChild (counter).gameObject.GetComponent<GridTileScript> ().canObjectMove (false, true, false, false);
			if (right || left)
				AIxMovement (right, left);
			else
				MoveNextTile ();
		} else if (canMoveyAxis) {

			for (int i = 0; i < grid.transform.childCount; i++) {
				if (GetComponent<Collider2D> ().bounds.Intersects (grid.transform.GetChild (i).gameObject.GetComponent<Collider2D> ().bounds)) {
					counter = i;
					break;
				}
			}
			bool up = grid.transform.GetChild (counter).gameObject.GetComponent<GridTileScript> ().canObjectMove (false, false, true, false);
			for (int i = 0; i < grid.transform.childCount; i++) {
				if (GetComponent<Collider2D> ().bounds.Intersects (grid.transform.GetChild (i).gameObject.GetComponent<Collider2D> ().bounds)) {
					counter = i;
				}
			}
			bool down = grid.transform.GetChild (counter).gameObject.GetComponent<GridTileScript> ().canObjectMove (false, false, false, true);
			if (up || down)
				AIyMovement (up, down);
			else
				MoveNextTile ();
		}
		
	}
	void AIxMovement (bool right, bool left)
	{
		// This local counter shadows the field, so these scans leave the value drag snapping reads
		// unchanged. Right wins when both directions are allowed.
		int counter = 0;
		if (right) {
			for (int i = 0; i < grid.transform.childCount; i++) {
				if (GetComponent<Collider2D> ().bounds.Intersects (grid.transform.GetChild (i).transform.gameObject.GetComponent<Collider2D> ().bounds)) {
					counter = i;
				}
			}
			// Right: a single block lands on the last intersecting cell itself; a two-tiler lands
			// on the next index, 0.43 left of its x.
			if (isTwoTiler)
				transform.localPosition = new Vector3 (grid.transform.GetChild (counter + 1).transform.localPosition.x - 0.43f, grid.transform.GetChild (counter + 1).transform.localPosition.y, transform.localPosition.z);
			else
				transform.localPosition = new Vector3 (grid.transform.GetChild (counter).transform.localPosition.x, grid.transform.GetChild (counter).transform.localPosition.y, transform.localPosition.z);
			// Occupancy is refreshed before the delayed hand-off, so the next block's checks see
			// this block in its new place.
			GridPlacement();
			Invoke ("MoveNextTile", 0.5f);

		} else if (left) {
			for (int i = 0; i < grid.transform.childCount; i++) {
				if (GetComponent<Collider2D> ().bounds.Intersects (grid.transform.GetChild (i).transform.gameObject.GetComponent<Collider2D> ().bounds)) {
					counter = i;
					break;
				}
			}
			// Left: a single block lands on the first intersecting cell; a two-tiler lands on the
			// previous index, 0.65 right of its x.
			if (!isTwoTiler)
				transform.localPosition = new Vector3 (grid.transform.GetChild (counter).transform.localPosition.x, grid.transform.GetChild (counter).transform.localPosition.y, transform.localPosition.z);
			else
				transform.localPosition = new Vector3 (grid.transform.GetChild (counter - 1).transform.localPosition.x + 0.65f, grid.transform.GetChild (counter - 1).transform.localPosition.y, transform.localPosition.z);
			GridPlacement();
			Invoke ("MoveNextTile", 0.5f);
		}
	}

	void AIyMovement (bool up, bool down)
	{
		// Same shadowing as in AIxMovement; up wins when both directions are allowed.
		int counter = 0;
		if (up) {
			for (int i = 0; i < grid.transform.childCount; i++) {
				if (GetComponent<Collider2D> ().bounds.Intersects (grid.transform.GetChild (i).gameObject.GetComponent<Collider2D> ().bounds)) {
					counter = i;
					break;
				}
			}
			// Up: a two-tiler moves to the cell six indices before the first intersecting one, 0.5
			// below its y; a single block moves to the first intersecting cell, 0.1 right of its
			// x.
			if (isTwoTiler)
				transform.localPosition = new Vector3 (grid.transform.GetChild (counter - 6).transform.localPosition.x, grid.transform.GetChild (counter - 6).transform.localPosition.y - 0.5f, transform.localPosition.z);
			else
				transform.localPosition = new Vector3 (grid.transform.GetChild (counter).transform.localPosition.x + 0.1f, grid.transform.GetChild (counter).transform.localPosition.y, transform.localPosition.z);
			GridPlacement();
			Invoke ("MoveNextTile", 0.5f);

		} else if (down) {
			for (int i = 0; i < grid.transform.childCount; i++) {
				if (GetComponent<Collider2D> ().bounds.Intersects (grid.transform.GetChild (i).gameObject.GetComponent<Collider2D> ().bounds)) {
					counter = i;
				}
			}
			// Down: a two-tiler moves to the cell six indices after the last intersecting one, 0.5
			// above its y.
			if (isTwoTiler)
				transform.localPosition = new Vector3 (grid.transform.GetChild (counter + 6).transform.localPosition.x, grid.transform.GetChild (counter + 6).transform.localPosition.y + 0.5f, transform.localPosition.z);
			else
				transform.localPosition = new Vector3 (grid.transform.GetChild (counter).transform.localPosition.x + 0.1f, grid.transform.GetChild (counter).transform.localPosition.y, transform.localPosition.z);
			GridPlacement();
			Invoke ("MoveNextTile", 0.5f);
		}
	}

	void MoveNextTile ()
	{
		print ("GameOver");

		// The shared counter advances one block per call; once it reaches allTiles.Count, the
		// chain stops.
		AppController.AITileCounter++;

		if (AppController.allTiles.Count > AppController.AITileCounter) {
			GameObject nextTile = (GameObject)AppController.allTiles [AppController.AITileCounter];
			nextTile.GetComponent<ItemMovement> ().CheckAiMovement ();
		}
	}
}
