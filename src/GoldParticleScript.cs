using UnityEngine;

/// <summary>
/// Pulls each particle toward a point offset from the player and removes it near the player,
/// then destroys itself after about one second.
/// </summary>
public class GoldParticleScript : MonoBehaviour {

	public Transform playerObj;
	/// <summary>
	/// Fixed buffer; GetParticles fills at most 1000, and only that many are written back.
	/// </summary>
	ParticleSystem.Particle[] particles = new ParticleSystem.Particle[1000];
	float timerLimit = 0.1f;
	float timer = 0;

	// Use this for initialization
	void Start () {
		playerObj = GameObject.Find ("2D Character").transform;
	}
	
	// Update is called once per frame
	void Update () {

		int count = particleSystem.GetParticles (particles);

		int i = 0;

		timer += Time.deltaTime;

		// Every particle read is moved each frame.
		while (i < count){
						particles [i].position = Vector3.Lerp (particles [i].position, 
			                                       new Vector3 (playerObj.position.x + 1, playerObj.position.y, playerObj.position.z + 1), 0.1f);
						// Kills the particle once it is within one unit vertically of the player.
						if (particles [i].position.y < playerObj.position.y +1) {
								if (particles [i].position.y > playerObj.position.y - 1) {
										particles [i].lifetime = 0;
								}
						}
						i++;
				}
		particleSystem.playOnAwake = false;
				
		
		if (timer > 1) {

			Destroy(this.gameObject);
			}
		particleSystem.SetParticles (particles, count);
	
	}
}
