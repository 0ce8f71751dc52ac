using UnityEngine;

/// <summary>
/// Close button for a dialog that clears the dialog and pause flags and plays the parent's Close
/// animation.
/// </summary>
public class exitDialoge : MonoBehaviour
{
	public bool hasParent;
	// Use this for initialization
	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (Utility.isClicked_2D(GetComponent<Collider2D>()))
        {
			AppController.isExitDialoge = false;
			AppController.isGamePause = false;
            // Clearing isRatus lets menu buttons respond again.
            EscapeScript.isRatus = false;
            // Undoes a pause's timeScale so scaled-time Invokes run again.
            Time.timeScale = 1;
			transform.parent.gameObject.GetComponent<Animator>().SetTrigger("Close");
		}
	}
}
