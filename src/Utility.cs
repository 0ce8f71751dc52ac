using UnityEngine;

/// <summary>
/// Pointer helpers for 2D colliders. Unity turns the first touch into the mouse by default, so the
/// mouse serves touch screens too.
/// </summary>
public class Utility
{
	/// <summary>
	/// True on the frame the pointer goes down over this enabled collider.
	/// </summary>
	public static bool isClicked_2D (Collider2D collider)
	{
		return Input.GetMouseButtonDown (0) && collider.enabled && collider.OverlapPoint (getPositionVector2 ());
	}

	/// <summary>
	/// The pointer's position in world units.
	/// </summary>
	public static Vector2 getPositionVector2 ()
	{
		return Camera.main.ScreenToWorldPoint (Input.mousePosition);
	}

	/// <summary>
	/// Phase of pointer i: Ended on the frame it is released, Canceled while it is up.
	/// </summary>
	public static TouchPhase getTouched_Phase2D (int i)
	{
		if (Input.GetMouseButtonDown (i))
			return TouchPhase.Began;
		if (Input.GetMouseButtonUp (i))
			return TouchPhase.Ended;
		return Input.GetMouseButton (i) ? TouchPhase.Moved : TouchPhase.Canceled;
	}
}
