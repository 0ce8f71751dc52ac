using UnityEngine;

/// <summary>
/// Shows or hides one star. Plain stars compare the saved best move count for the level, and
/// isDbStar stars compare the moves made in the current run, each against AppController.moves plus
/// starCounter.
/// </summary>
public class setStars : MonoBehaviour {

	public int starCounter;

	public bool isDbStar;

	// Use this for initialization
	void Start ( )
	{

		
	}

	void OnEnable()
	{
		// SetStar runs 0.2 seconds after enabling, after other scripts have had time to update the
		// move counts.
		Invoke ("SetStar", 0.2f);
	}
		void SetStar ()
	{
		



		if(!isDbStar)
		{
			if(PlayerPrefs.HasKey("hardMovesLevel" + AppController.levelPlaying))
			{
				int bestMoves = PlayerPrefs.GetInt("hardMovesLevel" + AppController.levelPlaying);

				if(bestMoves > 0)
				{
					// A star shows when the best is within starCounter moves of the target. With
					// moves 10 and starCounter 2, a best of 12 shows it and 13 hides it. A missing
					// or zero best also hides it.
					if(bestMoves <= (AppController.moves + starCounter))
					{
						gameObject.SetActive(true);
					}
					else
					{
						gameObject.SetActive(false);
					}
				}
				else
				{
					gameObject.SetActive(false);		
				}
			}
			else
			{
				gameObject.SetActive(false);
			}
		}
		else
		{
			if((AppController.movesConducted) <= (AppController.moves + starCounter))
			{
				gameObject.SetActive(true);
			}
			else
			{
				gameObject.SetActive(false);
			}
		}
	}
	// Update is called once per frame
	void Update ()
	{
		
	}
}
