using UnityEngine;

public class ResetBtnScrpt : MonoBehaviour {

	void OnMouseDown()
	{
		// Clears every saved key; the manager's statics keep their values until the next launch
		// reads them again.
		PlayerPrefs.DeleteAll ();
	}
}
