/*
 * Loads build scene 3 when this object's collider is clicked.
 */
using UnityEngine;

public class ShopBtnScript : MonoBehaviour {

	void OnMouseDown()
	{
		Application.LoadLevel (3);
	}
}
