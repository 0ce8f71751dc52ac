using UnityEngine;

public class exitScreen : MonoBehaviour
{
    public Animator fadePanel;
	// Update is called once per frame
	void Update ()
	{
		if (Utility.isClicked_2D(GetComponent<Collider2D>()))
		{
			QuitGame();
		}
	}

	public void QuitGame()
	{
		// Has no effect in the Unity editor; it quits only a built player.
		Application.Quit();
	}
}
