/*
 * Button that returns to another scene. It plays a sound, shows an interstitial whose location
 * depends on the target, resets pause and dialog state, optionally closes its parent dialog,
 * fades, and loads level one second later.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class switchSceneDb : MonoBehaviour
{
	public int level;
    public Animator fadePanel;

	public bool isDialogueHomeBttn;
	

	// Update is called once per frame
	void Update ()
	{
		if (Utility.isClicked_2D (GetComponent<Collider2D> ())) 
        {
            if (GetComponent<AudioSource>() && AppController.isMusic)
            {
                GetComponent<AudioSource>().Play();
            }
            // A target of scene 2 shows a GameLoopEnd ad at click time, while a target of scene 1
            // shows a MainMenu ad in LoadMainMenu. Both fall back to AdMob when Chartboost has
            // none cached.
            if (level == 2 && PlayerPrefs.GetInt("RemoveAds") == 0)
            {
                if (ChartboostSDK.Chartboost.hasInterstitial(ChartboostSDK.CBLocation.GameLoopEnd))
                {
                    ChartboostSDK.Chartboost.showInterstitial(ChartboostSDK.CBLocation.GameLoopEnd);
                }
                else
                {
                    ChartboostSDK.Chartboost.cacheInterstitial(ChartboostSDK.CBLocation.GameLoopEnd);
                    GameObject.Find("AdMob").GetComponent<GoogleMobileAdsDemoScript>().ShowInterstitial();
                    Debug.Log("CB Pangay GameLoopEnd failover");
                }
            }
			AppController.isExitDialoge = false;
			// timeScale is reset before Invoke, because Invoke runs on scaled time and would not
			// fire while a pause holds it at zero.
			Time.timeScale = 1f;
			AppController.isGameOver = false;
			AppController.isGamePause = false;

			if(isDialogueHomeBttn)
			{
				transform.parent.gameObject.GetComponent<Animator>().SetTrigger("Close");
			}
            fadePanel.SetTrigger("Fade");

            Invoke("LoadMainMenu", 1f);
            
		}
	}

    public void LoadMainMenu()
    {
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
}
