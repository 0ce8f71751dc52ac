using UnityEngine;

/// <summary>
/// Swaps the parent panel for the warning panel.
/// </summary>
public class ReplayScript : MonoBehaviour {
	
	public GameObject warning;
	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
		// Deactivating the parent also hides its children, so the warning must sit outside it.
		if (Utility.isClicked_2D(GetComponent<Collider2D>())) {
			warning.SetActive(true);
			transform.parent.gameObject.SetActive(false);
		}
	}
}
