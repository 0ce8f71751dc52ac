using UnityEngine;

/// <summary>
/// Music toggle button. The sprite set in the scene is taken as the "on" image. A click flips
/// AppController.isMusic, swaps the sprite, and stops or plays the AudioSource on the object named
/// "Bg Music", with a 0.1 press-and-release scale effect.
/// </summary>
public class mainMenuMisic : MonoBehaviour
{
	Sprite onMusic;
	public Sprite offMusic;

	
	GameObject bgMusic;
	// Use this for initialization
	void Start()
	{
		bgMusic = GameObject.Find ("Bg Music");
		onMusic = GetComponent<SpriteRenderer>().sprite;

		if (AppController.isMusic)
		{
			GetComponent<SpriteRenderer>().sprite = onMusic;
		}
		else
		{
			GetComponent<SpriteRenderer>().sprite = offMusic;
		}
	}
	
	// Update is called once per frame
	void Update ()
	{

		// Ignored while EscapeScript.isRatus shows a rate-us or quit dialog.
		if(Utility.isClicked_2D(GetComponent<Collider2D>()) && !EscapeScript.isRatus)
		{
			if (AppController.isMusic)
			{
				AppController.isMusic = false;
				transform.localScale = new Vector3(transform.localScale.x -0.1f , transform.localScale.y - 0.1f , transform.localScale.z );
				Invoke("ClickEffect" , 0.2f);
				GetComponent<SpriteRenderer>().sprite = offMusic;
				bgMusic.GetComponent<AudioSource> ().Stop ();
			}
			else 
			{
				transform.localScale = new Vector3(transform.localScale.x -0.1f , transform.localScale.y - 0.1f , transform.localScale.z );
				Invoke("ClickEffect" , 0.2f);
				AppController.isMusic = true;
				bgMusic.GetComponent<AudioSource> ().Play ();
				GetComponent<SpriteRenderer>().sprite = onMusic;
			}
		}
	}

	void ClickEffect()
	{
		// Restores the 0.1 removed in Update 0.2 seconds earlier.
		transform.localScale = new Vector3(transform.localScale.x +0.1f , transform.localScale.y + 0.1f , transform.localScale.z );
	}
}
