/*
 * Builds the level list, restores the saved level index for the current mode, and spawns that
 * level's prefab at this object's position, recording it in AppController.allTiles.
 */
using UnityEngine;

public class Data_Levels : MonoBehaviour
{
    public GameObject[] levelValue;

    void Start()
    {
		int index = 0;
		// Copies entries 0..2399 into 100..2499, reading slots this same loop has already written,
		// so the first 100 prefabs repeat every 100 (slot 250 gets slot 150, which already holds
		// slot 50). The array needs at least 2500 slots or the indexing throws.
		for (int i = 100; i < 2500; i++) {
			levelValue[i] = levelValue[index];
			index++;
		}

		// The "Freemode" scene keeps its progress under easyUnBlockMe and every other scene under
		// difficultUnBlockMe. A missing key is created as 0 and level 0 is played.
		if (Application.loadedLevelName == "Freemode") {
			if (!PlayerPrefs.HasKey ("easyUnBlockMe")) {
				PlayerPrefs.SetInt ("easyUnBlockMe", 0);
				PlayerPrefs.Save ();
				AppController.levelPlaying = 0;
			} else {
				AppController.levelPlaying = PlayerPrefs.GetInt ("easyUnBlockMe");
			}
		} else {
			if (!PlayerPrefs.HasKey ("difficultUnBlockMe")) {
				PlayerPrefs.SetInt ("difficultUnBlockMe", 0);
				PlayerPrefs.Save ();
				AppController.levelPlaying = 0;
			} else {
				AppController.levelPlaying = PlayerPrefs.GetInt ("difficultUnBlockMe");
			}
		}

        if (levelValue.Length > 0 && levelValue[AppController.levelPlaying] != null)
        {
            
            GameObject spawnedLevel = Instantiate(levelValue[AppController.levelPlaying]) as GameObject;
            AppController.allTiles.Add(spawnedLevel);
			spawnedLevel.transform.localPosition = transform.localPosition;
        }
    }
}
