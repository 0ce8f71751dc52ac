using UnityEngine;

/// <summary>
/// Undo button. It pops the last drag from the shared history and is active only while the move
/// count is positive.
/// </summary>
public class RestoreOneMove : MonoBehaviour
{
	public GameObject grid;
	void Start ()
	{
		gameObject.GetComponent<BoxCollider2D> ().enabled = false;
		gameObject.GetComponent<SpriteRenderer> ().color = Color.gray;
	}

	void Update ()
	{
		if (Utility.isClicked_2D (GetComponent<Collider2D> ()) && !AppController.isExitDialoge && !AppController.isGameOver && (AppController.lastTileMoved.Count > 0)) {

			GameObject lastMovedTile = (GameObject)AppController.lastTileMoved [AppController.lastTileMoved.Count - 1];
			Vector3 lastTileLocation = (Vector3)AppController.lastPosition [AppController.lastPosition.Count - 1];
			// The move count goes back to what it was before the undone drag, so a drag too short
			// to be counted takes no counted move with it.
			AppController.movesConducted = (int)AppController.lastMovesConducted [AppController.lastMovesConducted.Count - 1];
			lastMovedTile.transform.localPosition = lastTileLocation;
			AppController.lastTileMoved.RemoveAt (AppController.lastTileMoved.Count - 1);
			AppController.lastPosition.RemoveAt (AppController.lastPosition.Count - 1);
			AppController.lastMovesConducted.RemoveAt (AppController.lastMovesConducted.Count - 1);
			//* Neccessary to call grid values to check if undo may change the alignment*/
			grid.SendMessage ("ValuesPlacer");
		}
		// Button state is rechecked every frame, because the move count also changes from tile
		// scripts.
		if (AppController.movesConducted > 0) {

			gameObject.GetComponent<BoxCollider2D> ().enabled = true;		
			gameObject.GetComponent<SpriteRenderer> ().color = Color.white;
		} else {
			gameObject.GetComponent<BoxCollider2D> ().enabled = false;
			gameObject.GetComponent<SpriteRenderer> ().color = Color.gray;
		}
	}
}
