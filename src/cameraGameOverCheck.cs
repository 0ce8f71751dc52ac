/*
 * Shows the solved dialog: either SetDbBg overload plays the cheering clip when music is on,
 * activates dbBg, stores the given dialog or puzzleSolved, and opens it through its Animator's
 * Open trigger. SetDbBgOff hides only dbBg.
 */
using UnityEngine;

public class cameraGameOverCheck : MonoBehaviour {
	public GameObject puzzleSolved;
	GameObject shownDialog;
	public GameObject dbBg;
	public AudioClip cheering;
	public void SetDbBgOff()
	{
		dbBg.SetActive(false);
	}
	public void SetDbBg(GameObject dialog)
	{
		if (AppController.isMusic) {
			GetComponent<AudioSource> ().PlayOneShot(cheering);
		}
		dbBg.SetActive(true);
		shownDialog = dialog;
		solvedPuzzle ();
	}
	public void SetDbBg()
	{
		if (AppController.isMusic) {
			GetComponent<AudioSource> ().PlayOneShot(cheering);
		}
		dbBg.SetActive(true);
		shownDialog = puzzleSolved;
		solvedPuzzle ();
		
	}
	public void solvedPuzzle()
	{
		// shownDialog must be set by one of the SetDbBg overloads before this is called.
		shownDialog.SetActive(true);
		shownDialog.GetComponent<Animator>().SetTrigger("Open");
	}
	
}
