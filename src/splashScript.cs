using UnityEngine;

public class splashScript : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		
		// The splash stays 5 s, then loads scene 1.
		Invoke ("LoadMainMenu" , 5f);
	}
	
	void LoadMainMenu(){
		
		Application.LoadLevel (1);
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
