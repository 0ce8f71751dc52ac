/*
 * Menu button that fades out and loads a scene. A click plays a sound and resets pause state, then
 * ClickEffect runs 0.2 seconds later, restores the button's size and schedules LoadLevel 0.5
 * seconds after that. The "Free Mode" and "challenge mode" buttons also record scene 4 or 5 in
 * AppController.loadedLevelNum. LoadTheme reads that number a step later, so a mode button must be
 * pressed before a theme is chosen.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SwitchScene : MonoBehaviour
{
	public int level;
	
	public bool isMainMenu;
    public Animator fadePanel;
	void Start()
	{
		// Clears any stale dialog flag carried over from the previous scene.
		AppController.isExitDialoge = false;
	}

	// Update is called once per frame
	void Update()
	{

        // Clicks are ignored while the rate-us or quit dialog has set EscapeScript.isRatus.
        if (Utility.isClicked_2D(GetComponent<Collider2D>()) && !EscapeScript.isRatus)
        {
            if (GetComponent<AudioSource>() && AppController.isMusic)
            {
                GetComponent<AudioSource>().Play();
            }
            if (isMainMenu)
            {
                // Main-menu buttons set chartBoostMainMenu and show a Static-location interstitial
                // unless RemoveAds is 1, falling back to AdMob when none is cached.
                AppController.chartBoostMainMenu = true;

                if (PlayerPrefs.GetInt("RemoveAds") == 0)
                {
                    if (ChartboostSDK.Chartboost.hasInterstitial(ChartboostSDK.CBLocation.Static))
                    {
                        ChartboostSDK.Chartboost.showInterstitial(ChartboostSDK.CBLocation.Static);
                    }
                    else
                    {
                        ChartboostSDK.Chartboost.cacheInterstitial(ChartboostSDK.CBLocation.Static);
                        GameObject.Find("AdMob").GetComponent<GoogleMobileAdsDemoScript>().ShowInterstitial();
                        Debug.Log("Cb Pangay Static failover");
                    }
                }
            }
            if (GetComponent<AudioSource>() && AppController.isMusic)
            {
                GetComponent<AudioSource>().Play();
            }


            AppController.isGameOver = false;
            Time.timeScale = 1f;
            AppController.isGamePause = false;
            // Shrinks by 0.1 on each axis but z; ClickEffect adds it back.
            transform.localScale = new Vector3(transform.localScale.x - 0.1f, transform.localScale.y - 0.1f, transform.localScale.z);

            fadePanel.SetTrigger("Fade");
            Invoke("ClickEffect", 0.2f);
        }
	}
	
	void ClickEffect()
	{
		transform.localScale = new Vector3(transform.localScale.x +0.1f , transform.localScale.y + 0.1f, transform.localScale.z);
	    if (gameObject.name == "Free Mode")
	    {
	        AppController.loadedLevelNum = 4;
	    }
	    if (gameObject.name == "challenge mode")
	    {
            AppController.loadedLevelNum = 5;
        }
		Invoke("LoadLevel",0.5f);
	}

    public void LoadLevel()
    {
        // An interstitial is shown only when the target is scene 1, with the same
        // Chartboost-then-AdMob fallback as in Update.
        if (level == 1 && PlayerPrefs.GetInt("RemoveAds") == 0)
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

        Application.LoadLevel(level);
    }

	/// <summary>
	/// Stores the theme zero-based, so themeNum 3 becomes 2, and loads the mode scene one second
	/// later. After "Free Mode" and theme 3, scene 4 loads with selectedTheme 2.
	/// </summary>
	public void LoadTheme(int themeNum)
	{
        fadePanel.SetTrigger("Fade");

		AppController.selectedTheme = themeNum - 1;
		PlayerPrefs.SetInt ("SelectedTheme", AppController.selectedTheme);
        Invoke("LoadScene", 1f);
    }

    public void LoadScene()
    {
        SceneManager.LoadScene(AppController.loadedLevelNum);
    }
}
