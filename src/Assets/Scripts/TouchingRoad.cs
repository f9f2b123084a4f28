/*
 * Once the car touches something tagged road, counts timer down from 2 at twice the frame time,
 * one game second, then sets the static gameOverPanel3 flag.
 */
using UnityEngine;

public class TouchingRoad : MonoBehaviour {

	bool wait3;
	float timer;
	public static bool gameOverPanel3;

	// Use this for initialization
	void Start () {
		timer = 2f;
		wait3 = false;
		gameOverPanel3 = false;
	}
	
	// Update is called once per frame
	void Update () {
		if (wait3 == true) {
			timer-= Time.deltaTime*2;
			if(timer <= 0)
			{
				timer = 2f;
				wait3 = false;
				gameOverPanel3 = true;
			}
		}
	}
	
	void OnCollisionEnter(Collision theCollision){
		if (theCollision.gameObject.tag == "road") {
			wait3 = true;
		} 
	}
}
