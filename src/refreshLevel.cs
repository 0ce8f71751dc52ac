using UnityEngine;

/// <summary>
/// Restart button. It shows an interstitial when named "button refresh" and ads are on, closes its
/// parent dialog, fades, and reloads the current scene after one second.
/// </summary>
public class refreshLevel : MonoBehaviour
{

    public Animator fadePanel;

    // Update is called once per frame
    void Update()
    {
        if (Utility.isClicked_2D(GetComponent<Collider2D>()))
        {
            if (gameObject.name == "button refresh" && PlayerPrefs.GetInt("RemoveAds") == 0)
            {
                // When no GameLoopEnd interstitial is cached, one is requested for later and the
                // AdMob interstitial is shown instead.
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
            transform.parent.gameObject.GetComponent<Animator>().SetTrigger("Close");
            fadePanel.SetTrigger("Fade");
            Invoke("ReloadLevel", 1f);
        }
    }

    public void ReloadLevel()
    {
		
        Application.LoadLevel(Application.loadedLevel);
    }
}
