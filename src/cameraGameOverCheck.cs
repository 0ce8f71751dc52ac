using UnityEngine;

/// <summary>
/// Shows the puzzle-solved dialog over a background, playing the cheering clip when music is on.
/// </summary>
public class cameraGameOverCheck : MonoBehaviour {
	public GameObject puzzleSolved;
	GameObject db2;
	public GameObject dbBg;
	public AudioClip cheering;
	public void SetDbBgOff()
	{
		dbBg.SetActive(false);
	}
	/// <summary>
	/// Overload for showing a dialog given by the caller instead of puzzleSolved.
	/// </summary>
	public void SetDbBg(GameObject temp)
	{
		if (AppController.isMusic) {
			GetComponent<AudioSource> ().PlayOneShot(cheering);
		}
		dbBg.SetActive(true);
		db2 = temp;
		solvedPuzzle ();
	}
	public void SetDbBg()
	{
		if (AppController.isMusic) {
			GetComponent<AudioSource> ().PlayOneShot(cheering);
		}
		dbBg.SetActive(true);
		db2 = puzzleSolved;
		solvedPuzzle ();
		
	}
	public void solvedPuzzle()
	{
		// db2 must be set by one of the SetDbBg overloads before this is called.
		db2.SetActive(true);
		db2.GetComponent<Animator>().SetTrigger("Open");
	}
	
}
