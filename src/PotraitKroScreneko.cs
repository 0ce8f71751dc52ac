using UnityEngine;

/// <summary>
/// Sets the screen orientation to portrait or landscape when enabled and keeps the screen awake.
/// </summary>
public class PotraitKroScreneko : MonoBehaviour
{
    public bool isPotrait;

	
    void OnEnable()
    {
		if (isPotrait) {
			Screen.orientation = ScreenOrientation.Portrait;
		} else {
			Screen.orientation = ScreenOrientation.Landscape;
		}
        
        Screen.sleepTimeout = SleepTimeout.NeverSleep;

    }
}
