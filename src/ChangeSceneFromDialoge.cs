/*
 * Resets the pause and game-over state when this object's collider is clicked, gives a short press
 * animation, then loads the scene at build index level.
 */
using UnityEngine;

public class ChangeSceneFromDialoge : MonoBehaviour
{
	public int level;

	public bool isMainMenu;

	// Use this for initialization
	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (Utility.isClicked_2D(GetComponent<Collider2D>()))
		{
			if(AppController.isMusic)
			{
				GetComponent<AudioSource>().Play();
			}
			AppController.isGameOver = false;
			AppController.isProcessing = false;
			// Invoke runs on scaled time, so timeScale is restored first and the delayed
			// ClickEffect still fires after a pause has set it to zero.
			Time.timeScale = 1;
			AppController.isGamePause = false;
			transform.localScale = new Vector3(transform.localScale.x -0.2f , transform.localScale.y - 0.2f , transform.localScale.z );
			Invoke ("ClickEffect",0.1f);
		}
	}

	void ClickEffect () {
		// Adds back the 0.2 taken off in Update, so the net scale change is zero.
		transform.localScale = new Vector3(transform.localScale.x +0.2f , transform.localScale.y +0.2f , transform.localScale.z );

		Application.LoadLevel(level);
	}
}
