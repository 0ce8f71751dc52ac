/*
 * Fills one UI Text every frame, chosen by the GameObject's name: the current moves, the stored
 * best count for AppController.levelPlaying, or AppController.moves.
 */
using UnityEngine;
using UnityEngine.UI;
public class UiTextManagement : MonoBehaviour
{
	int previousRecords;
	void Start ()
	{
		// Read once here, so recordText shows the best as it was when the scene started; a missing
		// or zero best shows as --.
		if(PlayerPrefs.HasKey("hardMovesLevel"+ AppController.levelPlaying))
		{
			previousRecords=PlayerPrefs.GetInt("hardMovesLevel"+AppController.levelPlaying);
		}
		else
		{
			previousRecords=0;
		}
	}

	void Update ()
	{
		if (gameObject.name == "MovesText")
			GetComponent<Text> ().text = AppController.movesConducted.ToString ();
		else if(gameObject.name == "recordText")
		{
	
					if(previousRecords>0)
						GetComponent<Text> ().text ="Record: "+previousRecords+"/"+AppController.moves;
					else
						GetComponent<Text> ().text ="Record: -- /"+AppController.moves;
		}
		else if(gameObject.name == "CurrentMoves")
			GetComponent<Text> ().text =AppController.movesConducted.ToString();
		else if(gameObject.name == "PreviousMoves")
		{
			
			// Re-read every frame; with no stored best, the current move count is shown.
			if(PlayerPrefs.HasKey("hardMovesLevel"+ AppController.levelPlaying))
			{
				previousRecords =PlayerPrefs.GetInt("hardMovesLevel"+AppController.levelPlaying);
				GetComponent<Text> ().text =previousRecords.ToString();
			}
			else
		
				GetComponent<Text> ().text =AppController.movesConducted.ToString();
		}
		else if(gameObject.name == "PerfectMoves")
			GetComponent<Text> ().text =AppController.moves.ToString();
	}
}
