/*
 * Shows a loading image for about ten seconds, then loads HomeMenu.
 */
using UnityEngine;

public class LoadingScript : MonoBehaviour {

	public GUIStyle loadingStyle;
	public Rect loading;
	private float timer;

	public float native_width = 1280;
	public float native_height = 800;

	// Use this for initialization
	void Start () {

		timer = 10f;
	
	}
	
	// Update is called once per frame
	void Update () {

	}

	void OnGUI(){
		
		float rx 	= 	Screen.width / native_width;
		float ry 	= 	Screen.height / native_height;
		GUI.matrix 	= 	Matrix4x4.TRS(new Vector3(0, 0, 0), Quaternion.identity, new Vector3(rx, ry, 1)); 
		
		GUI.Box (loading, "", loadingStyle);

		// OnGUI runs for each GUI event, often several times a frame, so this countdown can finish
		// sooner than ten real seconds.
		timer-=Time.deltaTime;

		if(timer<=0)
			Application.LoadLevel("HomeMenu");

	}
}
