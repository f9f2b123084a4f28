/*
 * Draws the main menu with IMGUI in a 1280x800 layout scaled to the screen. Play goes to the
 * SelectLevel scene, two buttons open store pages, and further buttons toggle a quit panel and
 * global sound. The sound state is kept in step in three places: AudioListener.volume, the private
 * visible flag that picks which icon is drawn, and the static music value (1 on, 0 off).
 */
using UnityEngine;

public class HomeMenuScript : MonoBehaviour {

	public GUIStyle titleStyle, backgroundStyle, QuitbackgroundStyle, quitNoStyle, quitYesStyle, playButtonStyle, MoreButtonStyle, quitButtonStyle, soundONIconStyle, soundOFFIconStyle, ADClickBtnStyle;
	public Rect title, background, Quitbackground, quitNo, quitYes, playButton, MoreButton, quitButton, soundONIcon, soundOFFIcon, AdClickBtn;

	public float native_width = 1280;
	public float native_height = 800;
	private bool quitButtonClicked;
	public GameObject  BackGroundSound;
	private bool visible;
	
	public static int music;

	// Use this for initialization
	void Start () {

		// Each load of this scene turns sound back on, whatever was chosen before.
		AudioListener.volume=1;
		visible = true;
		music=1;
	
	}
	
	// Update is called once per frame
	void Update () {

	}

	void OnGUI (){
		
		// Screen size divided by the design size gives the scale; a 1920x1200 screen gives rx = ry
		// = 1.5, so every Rect is authored in 1280x800 units.
		float rx = Screen.width / native_width;
		float ry = Screen.height / native_height;
		GUI.matrix = Matrix4x4.TRS(new Vector3(0, 0, 0), Quaternion.identity, new Vector3(rx, ry, 1)); 
		

		GUI.Box (background, "", backgroundStyle);
		GUI.Button (title, "", titleStyle);
		if (GUI.Button (playButton, "", playButtonStyle)){
			
			Application.LoadLevel ("SelectLevel");
			
			}
		
		if (GUI.Button(MoreButton,"",MoreButtonStyle)){
			Application.OpenURL("https://play.google.com/store/apps/details?id=YOUR_MORE_GAMES_APP_ID");
		}

		if (GUI.Button(quitButton,"",quitButtonStyle)){
			
			// The quit button toggles the panel, so a second press hides it.
			quitButtonClicked = !quitButtonClicked;
			
			}

		if (visible) {
			if (GUI.Button (soundONIcon, "", soundONIconStyle)) {
				AudioListener.volume=0;
				visible = false;
				music=0;
			}
		}else if(!visible) {
			if (GUI.Button (soundOFFIcon, "", soundOFFIconStyle)) {
				AudioListener.volume=1;
				visible = true;
				music=1;
			}
		}


		
		if (quitButtonClicked){
			
			GUI.Box (Quitbackground,"", QuitbackgroundStyle);
			
			if (GUI.Button (quitNo, "", quitNoStyle)){

				// Declining reloads the current scene, which also reruns Start and so restores
				// sound.
				Application.LoadLevel(Application.loadedLevel);
				quitButtonClicked = false;
				
			}
			
			if (GUI.Button (quitYes, "", quitYesStyle)) {
				Application.Quit();
				
				
			}
			
			if (GUI.Button (AdClickBtn, "", ADClickBtnStyle)){
				Application.OpenURL("https://play.google.com/store/apps/details?id=YOUR_PROMOTED_APP_ID");
			}
		}

		
		
		
		
		
		
	}
}
