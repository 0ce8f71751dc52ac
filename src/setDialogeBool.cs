/*
 * Holds AppController.isExitDialoge true for as long as this object is active, which blocks
 * buttons that check it.
 */
using UnityEngine;

public class setDialogeBool : MonoBehaviour
{

	void OnEnable ()
	{
		AppController.isExitDialoge = true;
	}

	void OnDisable ()
	{
		AppController.isExitDialoge = false;
	}
}
