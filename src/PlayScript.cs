/*
 * Loads build scene 1 when this object's collider is clicked.
 */
using UnityEngine;

public class PlayScript : MonoBehaviour {

	void OnMouseDown()
	{
		Application.LoadLevel (1);
	}
}
