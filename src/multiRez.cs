using UnityEngine;

/// <summary>
/// Multi resolution. This script sets a fixed portrait camera aspect ratio
/// and keeps the screen from sleeping.
/// </summary>
public class multiRez : MonoBehaviour {
	
	void Awake() {
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
	}
	
	void Start() {
		// Fixed 9:16 portrait aspect, whatever the device screen.
		Camera.main.aspect = 9.0f / 16.0f;
	}
	
	// Update is called once per frame
	void Update () {
	}
}
