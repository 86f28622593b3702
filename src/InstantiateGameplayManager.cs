/*
 * Creates the persistent manager from the prefab unless a copy, which Unity names with the
 * "(Clone)" suffix, already exists.
 */
using UnityEngine;

public class InstantiateGameplayManager : MonoBehaviour {

	GameObject gameplayManager;
	public GameObject gmObj;
	// Use this for initialization
	void Start () {
		gameplayManager = GameObject.Find ("GameplayManager(Clone)");
		if (gameplayManager == null) {
						Instantiate (gmObj, transform.position, transform.rotation);

				}
	}
}
