using UnityEngine;

/// <summary>
/// Handles the Escape key. On the main menu it opens or closes the rate-us dialog until the player
/// has rated, and the quit dialog after that. On other scenes it fades out and loads GoToLevel,
/// showing an interstitial first when that target is scene 1. The static isRatus flag is shared
/// with SwitchScene and mainMenuMisic, which ignore clicks while it is set.
/// </summary>
public class EscapeScript : MonoBehaviour {

	
	
	public bool isMainMenu;
	
	public GameObject rateUsDialog;
	
	public GameObject quitdialog;
	public Animator fadePanel;
    public static bool isRatus = false;

    public int GoToLevel = 1;

    public bool BackAllowd = true;


	void Awake() {
		// Forces a 9:16 portrait aspect and keeps the screen awake for this scene.
		Camera.main.aspect = 9.0f/16.0f;
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
	}
	// Update is called once per frame
	void Update () {

		// Escape is ignored while AppController.isDialogue is set, and also when BackAllowd is
		// false.
		if(!AppController.isDialogue)
		{
        if (Input.GetKeyUp(KeyCode.Escape) && BackAllowd)
		{
				if (isMainMenu) {
					Debug.Log ("CurrentLevel");
					if (PlayerPrefs.GetInt ("Rated") == 0) {
						// The dialog's first child sits at local z 0 when closed and at z 1 when
						// open. The Animator applies the trigger later, so the z check that
						// follows still sees the old value and does not undo an open in the same
						// frame.
						if (rateUsDialog.transform.GetChild (0).transform.localPosition.z == 0f) {
							isRatus = true;
							AppController.isExitDialoge = true;
							rateUsDialog.transform.GetChild (0).GetComponent<Animator> ().SetTrigger ("Open");
						}
						if (rateUsDialog.transform.GetChild (0).transform.localPosition.z == 1f) {
							isRatus = false;
							AppController.isExitDialoge = false;
							rateUsDialog.transform.GetChild (0).GetComponent<Animator> ().SetTrigger ("Close");
						}
					} else {
						if (quitdialog.transform.GetChild (0).transform.localPosition.z == 0f) {
							isRatus = true;
							AppController.isExitDialoge = true;
							quitdialog.transform.GetChild (0).GetComponent<Animator> ().SetTrigger ("Open");
						}
						if (quitdialog.transform.GetChild (0).transform.localPosition.z == 1f) {
							isRatus = false;
							AppController.isExitDialoge = false;
							quitdialog.transform.GetChild (0).GetComponent<Animator> ().SetTrigger ("Close");
						}
					}
				} else {
					// The 0.5 second delay lets the fade play before LoadTheLevel switches scenes.
					fadePanel.SetTrigger ("Fade");
					Invoke ("LoadTheLevel", 0.5f);
					
				}
            
           
        }
		}

	}

    public void LoadTheLevel()
    {
		
        // The ad is shown only when returning to scene 1 and RemoveAds is 0. If no Chartboost
        // interstitial is cached, one is requested for next time and the AdMob script on the
        // object named "AdMob" is shown instead.
        if (GoToLevel == 1 && PlayerPrefs.GetInt("RemoveAds") == 0 )
        {
            if (ChartboostSDK.Chartboost.hasInterstitial(ChartboostSDK.CBLocation.MainMenu))
            {
                ChartboostSDK.Chartboost.showInterstitial(ChartboostSDK.CBLocation.MainMenu);
            }
            else
            {
                ChartboostSDK.Chartboost.cacheInterstitial(ChartboostSDK.CBLocation.MainMenu);
                GameObject.Find("AdMob").GetComponent<GoogleMobileAdsDemoScript>().ShowInterstitial();
                Debug.Log("Cb Pangay MainMenu failover");
            }
        }

        Application.LoadLevel(GoToLevel);
    }
}
