/*
 * Previous and next level arrows. A click moves AppController.levelPlaying down or up by one,
 * saves it under the current mode's key, fades, and reloads the current scene so Data_Levels
 * spawns the new level.
 */
using UnityEngine;

public class loadLevel : MonoBehaviour
{
	public bool isLeft;

	/// <summary>
	/// Static, so it survives scene loads. The first Start reloads the scene once, and because each
	/// arrow press clears the flag, the scene after a press also reloads itself once more.
	/// </summary>
	public static bool isLoaded = false;

	public Animator fadePanel;
	void Start ()
	{
		if(!isLoaded)
		{
			Application.LoadLevel(Application.loadedLevel);
			isLoaded = true;
		}
		AppController.isExitDialoge = false;
		AppController.isGameOver = false;
		AppController.isGamePause = false;
		// The left arrow hides itself on level 0 so the index cannot go below zero from the first
		// level.
		if (isLeft && AppController.levelPlaying <= 0) {
			gameObject.SetActive (false);
		}
	}

	void Update ()
	{
		if (Utility.isClicked_2D (GetComponent<Collider2D> ()) && !AppController.isExitDialoge && !AppController.isGameOver && !AppController.isGamePause) {
			if (GetComponent<AudioSource> ()) {
				if (AppController.isMusic) {
					GetComponent<AudioSource> ().Play ();
				}
				// Disabling the collider stops repeated presses during the fade. This happens only
				// when an AudioSource is attached.
				GetComponent<BoxCollider2D> ().enabled = false;
			}
			if (isLeft) {
				isLoaded = false;
				AppController.levelPlaying = AppController.levelPlaying - 1;
				if (Application.loadedLevelName == "Freemode") {
					PlayerPrefs.SetInt ("easyUnBlockMe", AppController.levelPlaying);
					PlayerPrefs.Save ();
				} else {
					PlayerPrefs.SetInt ("difficultUnBlockMe", AppController.levelPlaying);
					PlayerPrefs.Save ();
				}
			} else {
				isLoaded = false;
				AppController.levelPlaying = AppController.levelPlaying + 1;
				if (Application.loadedLevelName == "Freemode") {
					PlayerPrefs.SetInt ("easyUnBlockMe", AppController.levelPlaying);
					PlayerPrefs.Save ();
				} else {
					PlayerPrefs.SetInt ("difficultUnBlockMe", AppController.levelPlaying);
					PlayerPrefs.Save ();
				}
			}
			fadePanel.SetTrigger ("Fade");
			Invoke ("loadNextLevel", 0.5f);
		}
	}

	public void loadNextLevel ()
	{
		Application.LoadLevel (Application.loadedLevel);
	}
}
