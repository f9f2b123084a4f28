/*
 * Draws a scaled pause button and, while paused, a panel with resume, restart and home. Pausing
 * freezes time, mutes sound and sets the static pausemusic to 0; resume restores all three.
 */
using UnityEngine;

public class PausePanelScript : MonoBehaviour {
	//Resolution
		public float native_width = 1280;
		public float native_height = 800;

	//Paused panel styles
	public GUIStyle pausedBackgroundStyle;
	public GUIStyle resumeIconStyle;
	public GUIStyle restartIconStyle;
	public GUIStyle homeIconStyle;
	public GUIStyle pausedButtonStyle;
		      
	//Paused panel positions
	public Rect pausedBackground;	
	public Rect pausedButton;
	public Rect resumeIcon;
	public Rect restartIcon;
	public Rect homeIcon;

	bool pauseButtonClicked;
	
	private bool AdTogle2;
	public static int pausemusic;

	// Use this for initialization
	void Start () {
		AudioListener.volume = 1;
		AdTogle2 = true;
		pausemusic = 1;
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnGUI(){
		
		//Resolution
		float rx = Screen.width / native_width;
		float ry = Screen.height / native_height;
		GUI.matrix = Matrix4x4.TRS (new Vector3 (0, 0, 0), Quaternion.identity, new Vector3 (rx, ry, 1));
		
		
		// Each press toggles the panel flag but sets time and sound to 0 every time; the ads call
		// happens only while AdTogle2 is true.
		if(GUI.Button(pausedButton,"",pausedButtonStyle)){
			if (AdTogle2)
			{
				AdsManager.Instance.ShowUnityAdd();
			}
			pauseButtonClicked  = !pauseButtonClicked;
			Time.timeScale = 0;
			AudioListener.volume = 0;
		}
		
		if(pauseButtonClicked){
			pausemusic =0;
			GUI.Box(pausedBackground,"",pausedBackgroundStyle);
						
			if(GUI.Button(resumeIcon,"",resumeIconStyle)){
				AudioListener.volume = 1;
				Time.timeScale = 1;
				AdTogle2 =true;
				pauseButtonClicked = false;
				pausemusic = 1;
          
			}

			// Time is reset before loading because Time.timeScale carries over into the loaded
			// scene.
			if(GUI.Button(restartIcon,"",restartIconStyle)){
				Time.timeScale = 1;
				AudioListener.volume = 1;
				pausemusic=1;
				Application.LoadLevel (Application.loadedLevel);				
			}
			
			if(GUI.Button(homeIcon,"",homeIconStyle)){
				Time.timeScale = 1;
				pausemusic=1;
				Application.LoadLevel("Loading");
				
			}
		}
		
	}
}
