using UnityEngine;

/// <summary>
/// Pause button. A click shrinks it, and 0.2 seconds later it plays a sound, restores its size and
/// opens or closes the pause dialog. An object named "refresh" running the same script enables its
/// collider and shows at full colour only after at least one move has been made.
/// </summary>
public class PauseGame : MonoBehaviour
{
	
	public GameObject pauseDialoge;
	// Use this for initialization
	void Start()
	{
		// An object named "button refresh" starts disabled and grey, and nothing in this script
		// turns it back on.
		if(gameObject.name == "button refresh")
		{
			gameObject.GetComponent<BoxCollider2D>().enabled = false;
			gameObject.GetComponent<SpriteRenderer>().color = Color.gray;
		}
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Clicks are ignored while paused or while a dialog is up. ClickEffect sets isGamePause,
		// so the button stays inert until other code, such as exitDialoge, clears it.
		if(Utility.isClicked_2D(GetComponent<Collider2D>()) 
			&& !AppController.isGamePause
			&& !AppController.isExitDialoge)
		{
			
			transform.localScale = new Vector3(transform.localScale.x -0.2f , transform.localScale.y - 0.2f , transform.localScale.z );
			Invoke ("ClickEffect",0.2f);
		}
		
		
		
		if (gameObject.name == "refresh")
		{
			if(AppController.movesConducted > 0)
			{
				gameObject.GetComponent<BoxCollider2D>().enabled = true;
				gameObject.GetComponent<SpriteRenderer>().color = Color.white;
			}
			else
			{
				gameObject.GetComponent<BoxCollider2D>().enabled = false;
				gameObject.GetComponent<SpriteRenderer>().color = Color.gray;
			}
		}
	}
	
	
	void ClickEffect()
	{
		if(GetComponent<AudioSource>() && AppController.isMusic)
		{
			GetComponent<AudioSource>().Play();
		}
		
		transform.localScale = new Vector3(transform.localScale.x + 0.2f , transform.localScale.y +0.2f , transform.localScale.z );
		AppController.isGamePause = true;
		
		// The dialog's local z tells its state: 0 means closed, so it opens, and 1 means open, so
		// it closes.
		if(pauseDialoge.transform.localPosition.z == 0.0f)
		{
			AppController.isExitDialoge = true;
			pauseDialoge.GetComponent<Animator>().SetTrigger("Open");
		}
		if(pauseDialoge.transform.localPosition.z == 1.0f)
		{
			AppController.isExitDialoge = false;
			pauseDialoge.GetComponent<Animator>().SetTrigger("Close");
		}
	}
}
