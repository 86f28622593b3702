/*
 * Runs a three-tab shop screen driven by a mouse raycast each frame. ButtonDetection reads the
 * clicked collider to switch tabs, return to scene 0, or select an item, and BonusTake spends gold
 * when the buy button is clicked while a bonus item is selected. ShowMenu then shows only the
 * current tab's objects, and the gold text shows the local gold count. Purchases change
 * GameplayManagerScript's static bonus levels and save both gold and level to PlayerPrefs straight
 * away.
 */
using UnityEngine;

public class ShopScript : MonoBehaviour {

	public GameObject[] menuList;

	public GameObject[] bonusList;

	public GameObject[] skinList;
	public GameObject[] moneyList;

	public GameObject goldTxt;
	
	/// <summary>
	/// Current tab: 1 shows bonusList, 2 skinList, 3 moneyList; ShowMenu leaves objects as they are
	/// for any other value.
	/// </summary>
	int menuSelect = 1;

	/// <summary>
	/// Local copy of the saved gold, read in Start and written back after each purchase.
	/// </summary>
	int allGold = 0;

	/// <summary>
	/// Item currently enlarged as selected; lastObjSelected is only used to shrink the previous one
	/// when the selection changes.
	/// </summary>
	GameObject objSelected;
	GameObject lastObjSelected;


	// Use this for initialization
	void Start () {

		allGold = PlayerPrefs.GetInt ("AllGold");

	
		// Starts with the first tab enlarged to match menuSelect's initial value of 1.
		menuList [0].transform.localScale = new Vector3 (3.5f, 1.5f, 1);
		menuList [1].transform.localScale = new Vector3 (3, 1, 1);
		menuList [2].transform.localScale = new Vector3 (3, 1, 1);

	}
	
	// Update is called once per frame
	void Update () {
	

		// Input runs before ShowMenu so a tab click shows its objects in the same frame.
		ButtonDetection ();

		ShowMenu ();

		goldTxt.GetComponent<TextMesh> ().text = "" + allGold;
	
	}
	void ShowMenu()
	{
		#region menu 1
		if (menuSelect == 1) {
			for(int i = 0; i < bonusList.Length; i++)
			{
				bonusList[i].SetActive(true);
			}
			
			for(int i = 0; i < skinList.Length; i++)
			{
				skinList[i].SetActive(false);
			}
			
			for(int i = 0; i < moneyList.Length; i++)
			{
				moneyList[i].SetActive(false);
			}
		}
		#endregion

		#region menu2
		else if(menuSelect == 2){
			for(int i = 0; i < bonusList.Length; i++)
			{
				bonusList[i].SetActive(false);
			}
			
			for(int i = 0; i < skinList.Length; i++)
			{
				skinList[i].SetActive(true);
			}
			
			for(int i = 0; i < moneyList.Length; i++)
			{
				moneyList[i].SetActive(false);
			}
		}
		#endregion

		#region menu3
		else if(menuSelect == 3){
			for(int i = 0; i < bonusList.Length; i++)
			{
				bonusList[i].SetActive(false);
			}
			
			for(int i = 0; i < skinList.Length; i++)
			{
				skinList[i].SetActive(false);
			}
			
			for(int i = 0; i < moneyList.Length; i++)
			{
				moneyList[i].SetActive(true);
			}
		}
		#endregion

	}


	void ButtonDetection()
	{
		// Needs 3D colliders on the buttons; anything farther than 100 units along the ray is
		// ignored.
		Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
		RaycastHit hit;	
		
		if (Physics.Raycast (ray, out hit, 100)) {
			print (hit.collider.gameObject.name);
			if(hit.collider.gameObject.name == "BtnQuit" && Input.GetMouseButtonDown(0)){
				
				Application.LoadLevel(0);
				
				
			}
			if(hit.collider.gameObject.name == "BtnMenuUpgrade" && Input.GetMouseButtonDown(0)){
				menuSelect = 1;
				menuList [0].transform.localScale = new Vector3 (3.5f, 1.5f, 1);
				menuList [1].transform.localScale = new Vector3 (3, 1, 1);
				menuList [2].transform.localScale = new Vector3 (3, 1, 1);
				
				
			}
			if(hit.collider.gameObject.name == "BtnMenuSkin" && Input.GetMouseButtonDown(0)){
				menuSelect = 2;
				menuList [0].transform.localScale = new Vector3 (3, 1, 1);
				menuList [1].transform.localScale = new Vector3 (3.5f, 1.5f, 1);
				menuList [2].transform.localScale = new Vector3 (3, 1, 1);

			}
			if(hit.collider.gameObject.name == "BtnMenuMoney" && Input.GetMouseButtonDown(0)){
				menuSelect = 3;
				menuList [0].transform.localScale = new Vector3 (3, 1, 1);
				menuList [1].transform.localScale = new Vector3 (3, 1, 1);
				menuList [2].transform.localScale = new Vector3 (3.5f, 1.5f, 1);
				
			}
			// Tab and buy buttons are excluded so clicking them keeps the current selection, which
			// BonusTake needs when the buy button is hit.
			if(Input.GetMouseButtonDown(0) && objSelected == null && 
			   hit.collider.gameObject.name != "BtnMenuUpgrade" &&
			   hit.collider.gameObject.name != "BtnMenuSkin" &&
			   hit.collider.gameObject.name != "BtnMenuMoney" &&
			   hit.collider.gameObject.name != "BtnMenuBuy"){
				objSelected = hit.collider.gameObject;
				// Selecting grows x and y by 0.3, and switching shrinks the previous item by the
				// same amount: two items at scale 1 go to 1.3 and 1.0 after clicking the second.
				// Clicking the selected item again shrinks and regrows it, so its size stays the
				// same.
				objSelected.transform.localScale = new Vector3(objSelected.transform.localScale.x+0.3f,objSelected.transform.localScale.y+0.3f, objSelected.transform.localScale.z);
			}
		
			else if(Input.GetMouseButtonDown(0) && objSelected != null && 
			        hit.collider.gameObject.name != "BtnMenuUpgrade" &&
			        hit.collider.gameObject.name != "BtnMenuSkin" &&
			        hit.collider.gameObject.name != "BtnMenuMoney" &&
			        hit.collider.gameObject.name != "BtnMenuBuy"){
				lastObjSelected = objSelected;
				objSelected = hit.collider.gameObject;
				lastObjSelected.transform.localScale = new Vector3(lastObjSelected.transform.localScale.x - 0.3f,lastObjSelected.transform.localScale.y-0.3f, lastObjSelected.transform.localScale.z);
				objSelected.transform.localScale = new Vector3(objSelected.transform.localScale.x+0.3f,objSelected.transform.localScale.y+0.3f, objSelected.transform.localScale.z);
			}

			// Called every frame the ray hits something; BonusTake itself checks for a click and
			// the buy button.
			BonusTake(hit.collider.gameObject);

		}

	}

	void BonusTake(GameObject hit)
	{
		// Each bonus has a 300 gold step from level 1 to 2 and a 900 gold step from 2 to 3, and no
		// step past 3. With 1200 gold two clicks take it to level 3 and 0 gold, and later clicks
		// do nothing.
		if (objSelected != null) {

						#region bonus1
						// Level 1 to 2 costs 300 gold; the 900 check is its else, so one click buys
						// one level.
						if (objSelected.name == "Bonus1" && hit.name == "BtnMenuBuy" && Input.GetMouseButtonDown (0) && GameplayManagerScript.levelBonus1 == 1 && allGold >= 300) {
								allGold -= 300;
								GameplayManagerScript.levelBonus1 = 2;
								PlayerPrefs.SetInt ("AllGold", allGold);
								PlayerPrefs.SetInt ("LevelBonus1", GameplayManagerScript.levelBonus1);
						}

						else if (objSelected.name == "Bonus1" && hit.name == "BtnMenuBuy" && Input.GetMouseButtonDown (0) && GameplayManagerScript.levelBonus1 == 2 && allGold >= 900) {
								allGold -= 900;
								GameplayManagerScript.levelBonus1 = 3;
								PlayerPrefs.SetInt ("AllGold", allGold);
								PlayerPrefs.SetInt ("LevelBonus1", GameplayManagerScript.levelBonus1);
						}
						#endregion

						#region bonus2
						// Same two steps as Bonus1; the else keeps one click to one level.
						if (objSelected.name == "Bonus2" && hit.name == "BtnMenuBuy" && Input.GetMouseButtonDown (0) && GameplayManagerScript.levelBonus2 == 1 && allGold >= 300) {
								allGold -= 300;
								GameplayManagerScript.levelBonus2 = 2;
								// Saved at once rather than on quit, and the static level is set
								// first so the manager's quit save writes the same value.
								PlayerPrefs.SetInt ("AllGold", allGold);
								PlayerPrefs.SetInt ("LevelBonus2", GameplayManagerScript.levelBonus2);
						}
						
						else if (objSelected.name == "Bonus2" && hit.name == "BtnMenuBuy" && Input.GetMouseButtonDown (0) && GameplayManagerScript.levelBonus2 == 2 && allGold >= 900) {
								allGold -= 900;
								GameplayManagerScript.levelBonus2 = 3;
								PlayerPrefs.SetInt ("AllGold", allGold);
								PlayerPrefs.SetInt ("LevelBonus2", GameplayManagerScript.levelBonus2);
						}
						#endregion

						#region bonus3
						if (objSelected.name == "Bonus3" && hit.name == "BtnMenuBuy" && Input.GetMouseButtonDown (0) && GameplayManagerScript.levelBonus3 == 1 && allGold >= 300) {
								allGold -= 300;
								GameplayManagerScript.levelBonus3 = 2;
								PlayerPrefs.SetInt ("AllGold", allGold);
								PlayerPrefs.SetInt ("LevelBonus3", GameplayManagerScript.levelBonus3);
						}
						
						else if (objSelected.name == "Bonus3" && hit.name == "BtnMenuBuy" && Input.GetMouseButtonDown (0) && GameplayManagerScript.levelBonus3 == 2 && allGold >= 900) {
								allGold -= 900;
								GameplayManagerScript.levelBonus3 = 3;
								PlayerPrefs.SetInt ("AllGold", allGold);
								PlayerPrefs.SetInt ("LevelBonus3", GameplayManagerScript.levelBonus3);
						}
						#endregion

						#region bonus4
						if (objSelected.name == "Bonus4" && hit.name == "BtnMenuBuy" && Input.GetMouseButtonDown (0) && GameplayManagerScript.levelBonus4 == 1 && allGold >= 300) {
								allGold -= 300;
								GameplayManagerScript.levelBonus4 = 2;
								PlayerPrefs.SetInt ("AllGold", allGold);
								PlayerPrefs.SetInt ("LevelBonus4", GameplayManagerScript.levelBonus4);
						}
						
						else if (objSelected.name == "Bonus4" && hit.name == "BtnMenuBuy" && Input.GetMouseButtonDown (0) && GameplayManagerScript.levelBonus4 == 2 && allGold >= 900) {
								allGold -= 900;
								GameplayManagerScript.levelBonus4 = 3;
								PlayerPrefs.SetInt ("AllGold", allGold);
								PlayerPrefs.SetInt ("LevelBonus4", GameplayManagerScript.levelBonus4);
						}
						#endregion
				}

		}


}
