using UnityEngine;
using UnityEngine.UI;

public class setLevelNumber : MonoBehaviour {

	void Start ()
	{
		// levelPlaying is zero-based, so index 0 shows as "1".
		GetComponent<Text>().text = string.Empty + (AppController.levelPlaying + 1);
	}

	// Update is called once per frame
	void Update ()
	{
		
	}
}
