using UnityEngine;

public class RateUsBtn : MonoBehaviour {
	public GameObject dialog;
	
	public bool isRateUsDialog;
	
	public string GameId = string.Empty;
	
	// Use this for initialization
	void Start () {
		// Makes sure the "Rated" key exists, so EscapeScript keeps showing the rate-us dialog
		// until Clicked sets it to 1.
		if (!PlayerPrefs.HasKey ("Rated")) {
			PlayerPrefs.SetInt("Rated" , 0);
			PlayerPrefs.Save();
		}
	}
	
	// Update is called once per frame
	void Update () {
		
		
		if (Utility.isClicked_2D (GetComponent<Collider2D> ())) {
					Clicked ();
		}
	}

	public void Clicked()
	{
		// Clicks are ignored while another exit-style dialog holds AppController.isExitDialoge.
		if(!AppController.isExitDialoge)
		{
			PlayerPrefs.SetInt("Rated" , 1);
			PlayerPrefs.Save();
			Application.OpenURL("market://details?id=" + GameId);
			dialog.SetActive(false);
		}
	}
}
