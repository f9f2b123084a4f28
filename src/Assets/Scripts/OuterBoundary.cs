/*
 * Same countdown for contacts with objects tagged "car", raising gameOverPanel2 for LvlManager's
 * game-over panel.
 */
using UnityEngine;

public class OuterBoundary : MonoBehaviour {
	
	bool wait2;
	float timer;
	public static bool gameOverPanel2;

	// Use this for initialization
	void Start () {
		timer = 2f;
		wait2 = false;
		gameOverPanel2 = false;
	}
	
	// Update is called once per frame
	void Update () {
		if (wait2 == true) {
			// Draining at twice real time, the 2-second value runs out after about 1 s.
			timer-= Time.deltaTime*2;
			if(timer <= 0)
			{
				timer = 2f;
				wait2 = false;
				gameOverPanel2 = true;
			}
		}
		else if (wait2 == false) {
		}
	}
	
	void OnCollisionEnter(Collision theCollision){
		if (theCollision.gameObject.tag == "car") {
			wait2 = true;
		} 
	}
}
