using UnityEngine;

public class MainMenuScript : MonoBehaviour {

	public GameObject[] txtList;
	int allGold;

	// Use this for initialization
	void Start () {
		// Read once on start; later changes to the saved total are not shown until the scene
		// reloads.
		allGold = PlayerPrefs.GetInt ("AllGold");
	}
	
	// Update is called once per frame
	void Update () {
		txtList[0].GetComponent<TextMesh>().text = "" + allGold;
	}
}
