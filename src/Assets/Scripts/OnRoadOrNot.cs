/*
 * Counts down after this object collides with anything tagged "drum", then raises the static
 * gameOverPanel flag that LvlManager's game-over panel reads.
 */
using UnityEngine;

public class OnRoadOrNot : MonoBehaviour {

	bool wait;
	public static bool gameOverPanel;
	float timer;
	// Use this for initialization
	void Start () {
		timer = 3f;
		wait = false;
		gameOverPanel = false;
	}
	
	// Update is called once per frame
	void Update () {
		if (wait == true) {
			// At double speed, 3 lasts 1.5 s; a frozen timeScale stops it.
			timer-= Time.deltaTime*2;
			if(timer <= 0)
			{
				timer = 3f;
				wait = false;
				gameOverPanel = true;
			}
		}
		else if (wait == false) {
					}
	}
	void OnCollisionEnter(Collision theCollision){
		if (theCollision.gameObject.tag == "drum") {
			wait = true;
				} 
	}
}
