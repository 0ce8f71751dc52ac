using UnityEngine;

/// <summary>
/// Expands the per-level move targets with the same repeat-every-100 copy as Data_Levels and stores
/// the current level's target in AppController.moves.
/// </summary>
public class movesData : MonoBehaviour
{
    public int[] levelMoves;

    // Use this for initialization
    void Start()
    {
		
		int index = 0;
		for (int i = 100; i < 2500; i++) {
			levelMoves [i] = levelMoves [index];
			index++;
		}

        if (levelMoves.Length > 0)
        {
            AppController.moves = levelMoves[AppController.levelPlaying];
        }
    }
}
