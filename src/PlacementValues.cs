/*
 * Keeps grid occupancy in step with the tagged blocks and starts the automatic pass. ValuesPlacer
 * recomputes each child cell's isAccompanied flag from collider overlaps; CallAiMovement hands
 * control to the first block in AppController.allTiles.
 */
using UnityEngine;
using System.Collections;

public class PlacementValues : MonoBehaviour
{
	ArrayList accompaniedValues;
	void Start ()
	{
		AppController.allTiles = new ArrayList ();
	}

	void CallAiMovement ()
	{
		if (AppController.allTiles.Count > 0) {
			GameObject firstTile = (GameObject)AppController.allTiles [0];
			firstTile.GetComponent<ItemMovement> ().CheckAiMovement ();
		}
	}

	public void ValuesPlacer ()
	{
		accompaniedValues = new ArrayList ();
		GameObject[] allTiles = GameObject.FindGameObjectsWithTag ("Tiles");
		// All flags are cleared before any is set, so a cell a block has left loses its flag; a
		// cell under several blocks is listed once per block.
		for (int i = 0; i < transform.childCount; i++) {
			transform.GetChild (i).gameObject.GetComponent<GridTileScript> ().isAccompanied = false;
			for (int j = 0; j < allTiles.Length; j++) {
				if (allTiles [j].GetComponent<Collider2D>().bounds.Intersects(transform.GetChild (i).gameObject.GetComponent<Collider2D>().bounds))
				{
					accompaniedValues.Add(transform.GetChild(i).gameObject);
				}
			}
		}

		for (int i = 0; i < accompaniedValues.Count; i++) {
			GameObject cell = (GameObject)accompaniedValues[i];
			cell.GetComponent<GridTileScript> ().isAccompanied = true;
		}
	}
}
