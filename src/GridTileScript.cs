using UnityEngine;

/// <summary>
/// One cell of the 6 x 6 board. The cells are the Grid's children in rows from the top left, so
/// the right neighbour is the next child, the left one the previous, and up and down are a row away.
/// </summary>
public class GridTileScript : MonoBehaviour
{
	const int columns = 6;

	/// <summary>
	/// True while a tile covers this cell; PlacementValues keeps it up to date.
	/// </summary>
	public bool isAccompanied;

	/// <summary>
	/// Whether the neighbouring cell in the asked direction is on the board and free.
	/// </summary>
	public bool canObjectMove (bool right, bool left, bool up, bool down)
	{
		int index = transform.GetSiblingIndex ();
		int next;
		if (right) {
			if (index % columns == columns - 1)
				return false;
			next = index + 1;
		} else if (left) {
			if (index % columns == 0)
				return false;
			next = index - 1;
		} else if (up) {
			next = index - columns;
		} else if (down) {
			next = index + columns;
		} else {
			return false;
		}
		if (next < 0 || next >= transform.parent.childCount)
			return false;
		return !transform.parent.GetChild (next).GetComponent<GridTileScript> ().isAccompanied;
	}
}
