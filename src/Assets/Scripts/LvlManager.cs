/*
 * Sets up one level from the saved "direction" value and draws this scene's level-complete and
 * game-over screens. Start chooses snow or grass terrain textures and switches off all twenty
 * level object sets. It then turns on only the set matching "direction" and moves CarPosition to
 * that level's marker. OnTriggerEnter unlocks the next level in PlayerPrefs when this object
 * touches a trigger tagged "lvl1" to "lvl20". OnGUI shows a panel while its flag is set, freezing
 * time and sound, and the game-over panel also reads static flags from OnRoadOrNot and
 * OuterBoundary, which its buttons clear before loading a scene.
 */
using UnityEngine;

public class LvlManager : MonoBehaviour {

	//Snow
	public GameObject Snow;

	//Level Complete Styles
	public float native_width = 1280;
	/// <summary>
	/// Every Rect below is laid out for a 1280 x 800 screen and OnGUI scales it to the real screen,
	/// so edit positions in these units, not in device pixels.
	/// </summary>
	public float native_height = 800;
	/// <summary>
	/// The GUIStyles supply the pictures for the boxes and buttons; every button is drawn with
	/// empty text, so a style without a background leaves an invisible but still clickable area.
	/// </summary>
	public GUIStyle levelCompleteBackgroundStyle;
	public GUIStyle nextLevelStyle;
	public GUIStyle restartIconStyle;
	public GUIStyle homeIconStyle;
	public GUIStyle finalhomeIconlvlStyle;
	public GUIStyle finalrestartlvlStyle;
	
	//Level Complete Positions
	public Rect levelCompleteBackground;
	/// <summary>
	/// nextLevel, restartIcon and homeIcon are used after levels 1 to 19; finalrestartlvl and
	/// finalhomeIconlvl replace them once finish is set by the last level.
	/// </summary>
	public Rect nextLevel;
	public Rect restartIcon;
	public Rect homeIcon;
	public Rect finalhomeIconlvl;
	public Rect finalrestartlvl;

	//Game Over Styles
	public GUIStyle gameOverBackgroundStyle;
	public GUIStyle gameRestartIconStyle;
	public GUIStyle gameHomeIconStyle;
	
	//Game Over Positions
	public Rect gameOverBackground;
	/// <summary>
	/// The game-over panel offers only restart and home.
	/// </summary>
	public Rect gameRestartIcon;
	public Rect gameHomeIcon;   

	//Public variables
	public GameObject CarPosition;
	//Original
	public GameObject Lvl1Position;
	/// <summary>
	/// Lvl1Position to Lvl20Position are spawn markers: Start copies the chosen one's position and
	/// rotation onto CarPosition. Start calls SetActive on every one of these fields, so each must
	/// be assigned or Start stops with an exception before the level is set up.
	/// </summary>
	public GameObject Lvl2Position;
	public GameObject Lvl3Position;
	public GameObject Lvl4Position;
	public GameObject Lvl5Position;
	public GameObject Lvl6Position;
	public GameObject Lvl7Position;
	public GameObject Lvl8Position;
	public GameObject Lvl9Position;
	public GameObject Lvl10Position;
	public GameObject Lvl11Position;
	public GameObject Lvl12Position;
	public GameObject Lvl13Position;
	public GameObject Lvl14Position;
	public GameObject Lvl15Position;
	public GameObject Lvl16Position;
	public GameObject Lvl17Position;
	public GameObject Lvl18Position;
	public GameObject Lvl19Position;
	public GameObject Lvl20Position;

	/// <summary>
	/// LvlComplete objects are switched on only for the chosen level, together with that level's
	/// marker, CheckPoint and StartCheckPoint.
	/// </summary>
	public GameObject LvlComplete1;
	public GameObject LvlComplete2;
	public GameObject LvlComplete3;
	public GameObject LvlComplete4;
	public GameObject LvlComplete5;
	public GameObject LvlComplete6;
	public GameObject LvlComplete7;
	public GameObject LvlComplete8;
	public GameObject LvlComplete9;
	public GameObject LvlComplete10;
	public GameObject LvlComplete11;
	public GameObject LvlComplete12;
	public GameObject LvlComplete13;
	public GameObject LvlComplete14;
	public GameObject LvlComplete15;
	public GameObject LvlComplete16;
	public GameObject LvlComplete17;
	public GameObject LvlComplete18;
	public GameObject LvlComplete19;
	public GameObject LvlComplete20;
	//Original
	
	public GameObject DrumPosition1;
	/// <summary>
	/// Of the drum objects, Start touches only DrumPosition8, enabling it for level 8; the others
	/// keep whatever state the scene gives them.
	/// </summary>
	public GameObject DrumPosition2;
	public GameObject DrumPosition3;
	public GameObject DrumPosition4;
	public GameObject DrumPosition5;
	public GameObject DrumPosition6;
	public GameObject DrumPosition7;
	public GameObject DrumPosition8;
	public GameObject DrumPosition9;
	public GameObject DrumPosition10;
	public GameObject DrumPosition11;
	public GameObject DrumPosition12;
	public GameObject DrumPosition13;
	public GameObject DrumPosition14;
	public GameObject DrumPosition15;
	public GameObject DrumPosition16;
	public GameObject DrumPosition17;
	public GameObject DrumPosition18;
	public GameObject DrumPosition19;
	public GameObject DrumPosition20;

	/// <summary>
	/// CheckPoint and StartCheckPoint use the same numbering: all twenty of each are disabled in
	/// Start and only the chosen level's pair is enabled again.
	/// </summary>
	public GameObject CheckPoint1;
	public GameObject CheckPoint2;
	public GameObject CheckPoint3;
	public GameObject CheckPoint4;
	public GameObject CheckPoint5;
	public GameObject CheckPoint6;
	public GameObject CheckPoint7;
	public GameObject CheckPoint8;
	public GameObject CheckPoint9;
	public GameObject CheckPoint10;
	public GameObject CheckPoint11;
	public GameObject CheckPoint12;
	public GameObject CheckPoint13;
	public GameObject CheckPoint14;
	public GameObject CheckPoint15;
	public GameObject CheckPoint16;
	public GameObject CheckPoint17;
	public GameObject CheckPoint18;
	public GameObject CheckPoint19;
	public GameObject CheckPoint20;

	public GameObject StartCheckPoint1;
	public GameObject StartCheckPoint2;
	public GameObject StartCheckPoint3;
	public GameObject StartCheckPoint4;
	public GameObject StartCheckPoint5;
	public GameObject StartCheckPoint6;
	public GameObject StartCheckPoint7;
	public GameObject StartCheckPoint8;
	public GameObject StartCheckPoint9;
	public GameObject StartCheckPoint10;
	public GameObject StartCheckPoint11;
	public GameObject StartCheckPoint12;
	public GameObject StartCheckPoint13;
	public GameObject StartCheckPoint14;
	public GameObject StartCheckPoint15;
	public GameObject StartCheckPoint16;
	public GameObject StartCheckPoint17;
	public GameObject StartCheckPoint18;
	public GameObject StartCheckPoint19;
	public GameObject StartCheckPoint20;

	//Private variables
	bool lvlCompletePanel;
	/// <summary>
	/// Set only by the "lvl20" trigger; it switches OnGUI to the final restart and home buttons.
	/// </summary>
	bool finish;
	/// <summary>
	/// Latched true by Update once TouchingRoad.gameOverPanel3 is seen; nothing here clears it, so
	/// the game-over panel stays up until a button loads a scene and a new component starts with
	/// false.
	/// </summary>
	bool inside;
	/// <summary>
	/// One-shot guard shared by both panels: the first panel to open makes one ads call and clears
	/// it. This guard is needed because OnGUI runs several times per frame.
	/// </summary>
	private bool AdTogle2;
	//Terrain
	public Terrain tr;
	 /// <summary>
	 /// Each array becomes the terrain's texture layer list in order, so element i here is splat
	 /// layer i, the layer that the terrain's painted weights for index i refer to.
	 /// </summary>
	 public Texture2D[] SnowTextureForTerrain;
	 public Texture2D[] GrassTextureForTerrain;

	// Use this for initialization
	void Start () {

		// Any "direction" above 10 (levels 11 to 20) gets snow textures and the Snow object; 10
		// and below, including a missing key that reads as 0, get grass.
		if(PlayerPrefs.GetInt("direction") > 10)
		 {//Snow
		 // A fresh SplatPrototype is made for each texture and the whole array is assigned in one
		 // step, replacing the terrain's previous layers.
		 SplatPrototype[] snowTextures = new SplatPrototype[SnowTextureForTerrain.Length];
		 for(int i=0;i<SnowTextureForTerrain.Length;i++)
		 {
		 snowTextures[i]=new SplatPrototype();
		 snowTextures[i].texture=SnowTextureForTerrain[i];
		 }
		 tr.terrainData.splatPrototypes=snowTextures;
		 // Snow is enabled only here; the grass branch destroys it, so it cannot be switched back
		 // on later in this scene.
		 Snow.SetActive(true);
		}
		else{//grass
		 SplatPrototype[] grassTextures = new SplatPrototype[GrassTextureForTerrain.Length];
		 for(int i=0;i<GrassTextureForTerrain.Length;i++)
		 {
		 grassTextures[i]=new SplatPrototype();
		 grassTextures[i].texture=GrassTextureForTerrain[i];
		 }
		 tr.terrainData.splatPrototypes=grassTextures;Destroy(Snow);
		 }


		// Time and volume are global and are not reset by loading a scene, so a frozen panel from
		// an earlier run could otherwise carry over.
		AudioListener.volume = 1;
		Time.timeScale = 1;
		AdTogle2 = true;
		// Every level's objects are switched off first, so after the branch below only the chosen
		// set is on, whatever state the scene was saved in.
		LvlComplete1.SetActive(false);
		Lvl1Position.SetActive(false);
		LvlComplete2.SetActive(false);
		Lvl2Position.SetActive(false);
		LvlComplete3.SetActive(false);
		Lvl3Position.SetActive(false);
		LvlComplete4.SetActive(false);
		Lvl4Position.SetActive(false);
		LvlComplete5.SetActive(false);
		Lvl5Position.SetActive(false);
		LvlComplete6.SetActive(false);
		Lvl6Position.SetActive(false);
		LvlComplete7.SetActive(false);
		Lvl7Position.SetActive(false);
		LvlComplete8.SetActive(false);
		Lvl8Position.SetActive(false);
		LvlComplete9.SetActive(false);
		Lvl9Position.SetActive(false);
		LvlComplete10.SetActive(false);
		Lvl10Position.SetActive(false);
		LvlComplete11.SetActive(false);
		Lvl11Position.SetActive(false);
		LvlComplete12.SetActive(false);
		Lvl12Position.SetActive(false);
		LvlComplete13.SetActive(false);
		Lvl13Position.SetActive(false);
		LvlComplete14.SetActive(false);
		Lvl14Position.SetActive(false);
		LvlComplete15.SetActive(false);
		Lvl15Position.SetActive(false);
		LvlComplete16.SetActive(false);
		Lvl16Position.SetActive(false);
		LvlComplete17.SetActive(false);
		Lvl17Position.SetActive(false);
		LvlComplete18.SetActive(false);
		Lvl18Position.SetActive(false);
		LvlComplete19.SetActive(false);
		Lvl19Position.SetActive(false);
		LvlComplete20.SetActive(false);
		Lvl20Position.SetActive(false);
		CheckPoint1.SetActive(false);
		CheckPoint2.SetActive(false);
		CheckPoint3.SetActive(false);
		CheckPoint4.SetActive(false);
		CheckPoint5.SetActive(false);
		CheckPoint6.SetActive(false);
		CheckPoint7.SetActive(false);
		CheckPoint8.SetActive(false);
		CheckPoint9.SetActive(false);
		CheckPoint10.SetActive(false);
		CheckPoint11.SetActive(false);
		CheckPoint12.SetActive(false);
		CheckPoint13.SetActive(false);
		CheckPoint14.SetActive(false);
		CheckPoint15.SetActive(false);
		CheckPoint16.SetActive(false);
		CheckPoint17.SetActive(false);
		CheckPoint18.SetActive(false);
		CheckPoint19.SetActive(false);
		CheckPoint20.SetActive(false);
		StartCheckPoint1.SetActive(false);
		StartCheckPoint2.SetActive(false);
		StartCheckPoint3.SetActive(false);
		StartCheckPoint4.SetActive(false);
		StartCheckPoint5.SetActive(false);
		StartCheckPoint6.SetActive(false);
		StartCheckPoint7.SetActive(false);
		StartCheckPoint8.SetActive(false);
		StartCheckPoint9.SetActive(false);
		StartCheckPoint10.SetActive(false);
		StartCheckPoint11.SetActive(false);
		StartCheckPoint12.SetActive(false);
		StartCheckPoint13.SetActive(false);
		StartCheckPoint14.SetActive(false);
		StartCheckPoint15.SetActive(false);
		StartCheckPoint16.SetActive(false);
		StartCheckPoint17.SetActive(false);
		StartCheckPoint18.SetActive(false);
		StartCheckPoint19.SetActive(false);
		StartCheckPoint20.SetActive(false);
		inside = false;
		lvlCompletePanel = false;
		finish = false;
		
		//Original
		if (PlayerPrefs.GetInt("direction") == 1) {
			// Each branch enables one level's four objects and snaps the car onto its marker. For
			// example, direction 3 enables LvlComplete3, Lvl3Position, CheckPoint3 and
			// StartCheckPoint3 and moves the car to Lvl3Position's pose. A value outside 1 to 20
			// matches no branch: no level objects are on and the car stays where the scene placed
			// it.
			LvlComplete1.SetActive(true);
			Lvl1Position.SetActive(true);
			CheckPoint1.SetActive (true);
			StartCheckPoint1.SetActive(true);
			// Rotation is copied as well as position, so the marker's facing sets the direction
			// the car starts in.
			CarPosition.transform.position = Lvl1Position.transform.position;
			CarPosition.transform.rotation = Lvl1Position.transform.rotation;
		} else if (PlayerPrefs.GetInt("direction") == 2) {
			LvlComplete2.SetActive(true);
			Lvl2Position.SetActive(true);
			CheckPoint2.SetActive (true);
			StartCheckPoint2.SetActive (true);
			CarPosition.transform.position = Lvl2Position.transform.position;
			CarPosition.transform.rotation = Lvl2Position.transform.rotation;
		} else if (PlayerPrefs.GetInt("direction") == 3) {
			LvlComplete3.SetActive(true);
			Lvl3Position.SetActive(true);
			CheckPoint3.SetActive (true);
			StartCheckPoint3.SetActive (true);
			CarPosition.transform.position = Lvl3Position.transform.position;
			CarPosition.transform.rotation = Lvl3Position.transform.rotation;
		} else if (PlayerPrefs.GetInt("direction") == 4) {
			LvlComplete4.SetActive(true);
			Lvl4Position.SetActive(true);
			CheckPoint4.SetActive (true);
			StartCheckPoint4.SetActive (true);
			CarPosition.transform.position = Lvl4Position.transform.position;
			CarPosition.transform.rotation = Lvl4Position.transform.rotation;
		} else if (PlayerPrefs.GetInt("direction") == 5) {
			LvlComplete5.SetActive(true);
			Lvl5Position.SetActive(true);
			CheckPoint5.SetActive (true);
			StartCheckPoint5.SetActive (true);
			CarPosition.transform.position = Lvl5Position.transform.position;
			CarPosition.transform.rotation = Lvl5Position.transform.rotation;
		} else if (PlayerPrefs.GetInt("direction") == 6) {
			LvlComplete6.SetActive(true);
			Lvl6Position.SetActive(true);
			CheckPoint6.SetActive (true);
			StartCheckPoint6.SetActive (true);
			CarPosition.transform.position = Lvl6Position.transform.position;
			CarPosition.transform.rotation = Lvl6Position.transform.rotation;
		} else if (PlayerPrefs.GetInt("direction") == 7) {
			LvlComplete7.SetActive(true);
			Lvl7Position.SetActive(true);
			CheckPoint7.SetActive (true);
			StartCheckPoint7.SetActive (true);
			CarPosition.transform.position = Lvl7Position.transform.position;
			CarPosition.transform.rotation = Lvl7Position.transform.rotation;
		} else if (PlayerPrefs.GetInt("direction") == 8) {
			LvlComplete8.SetActive(true);
			Lvl8Position.SetActive(true);
			// Level 8 is the only branch that also enables a drum object.
			DrumPosition8.SetActive(true);
			CheckPoint8.SetActive (true);
			StartCheckPoint8.SetActive (true);
			CarPosition.transform.position = Lvl8Position.transform.position;
			CarPosition.transform.rotation = Lvl8Position.transform.rotation;
		} else if (PlayerPrefs.GetInt("direction") == 9) {
			LvlComplete9.SetActive(true);
			Lvl9Position.SetActive(true);
			CheckPoint9.SetActive (true);
			StartCheckPoint9.SetActive (true);
			CarPosition.transform.position = Lvl9Position.transform.position;
			CarPosition.transform.rotation = Lvl9Position.transform.rotation;
		} else if (PlayerPrefs.GetInt("direction") == 10) {
			LvlComplete10.SetActive(true);
			Lvl10Position.SetActive(true);
			CheckPoint10.SetActive (true);
			StartCheckPoint10.SetActive (true);
			CarPosition.transform.position = Lvl10Position.transform.position;
			CarPosition.transform.rotation = Lvl10Position.transform.rotation;
		} else if (PlayerPrefs.GetInt("direction") == 11) {
			LvlComplete11.SetActive(true);
			Lvl11Position.SetActive(true);
			CheckPoint11.SetActive (true);
			StartCheckPoint11.SetActive (true);
			CarPosition.transform.position = Lvl11Position.transform.position;
			CarPosition.transform.rotation = Lvl11Position.transform.rotation;
		} else if (PlayerPrefs.GetInt("direction") == 12) {
			LvlComplete12.SetActive(true);
			Lvl12Position.SetActive(true);
			CheckPoint12.SetActive (true);
			StartCheckPoint12.SetActive (true);
			CarPosition.transform.position = Lvl12Position.transform.position;
			CarPosition.transform.rotation = Lvl12Position.transform.rotation;
		} else if (PlayerPrefs.GetInt("direction") == 13) {
			LvlComplete13.SetActive(true);
			Lvl13Position.SetActive(true);
			CheckPoint13.SetActive (true);
			StartCheckPoint13.SetActive (true);
			CarPosition.transform.position = Lvl13Position.transform.position;
			CarPosition.transform.rotation = Lvl13Position.transform.rotation;
		} else if (PlayerPrefs.GetInt("direction") == 14) {
			LvlComplete14.SetActive(true);
			Lvl14Position.SetActive(true);
			CheckPoint14.SetActive (true);
			StartCheckPoint14.SetActive (true);
			CarPosition.transform.position = Lvl14Position.transform.position;
			CarPosition.transform.rotation = Lvl14Position.transform.rotation;
		} else if (PlayerPrefs.GetInt("direction") == 15) {
			LvlComplete15.SetActive(true);
			Lvl15Position.SetActive(true);
			CheckPoint15.SetActive (true);
			StartCheckPoint15.SetActive (true);
			CarPosition.transform.position = Lvl15Position.transform.position;
			CarPosition.transform.rotation = Lvl15Position.transform.rotation;
		} else if (PlayerPrefs.GetInt("direction") == 16) {
			LvlComplete16.SetActive(true);
			Lvl16Position.SetActive(true);
			CheckPoint16.SetActive (true);
			StartCheckPoint16.SetActive (true);
			CarPosition.transform.position = Lvl16Position.transform.position;
			CarPosition.transform.rotation = Lvl16Position.transform.rotation;
		} else if (PlayerPrefs.GetInt("direction") == 17) {
			LvlComplete17.SetActive(true);
			Lvl17Position.SetActive(true);
			CheckPoint17.SetActive (true);
			StartCheckPoint17.SetActive (true);
			CarPosition.transform.position = Lvl17Position.transform.position;
			CarPosition.transform.rotation = Lvl17Position.transform.rotation;
		} else if (PlayerPrefs.GetInt("direction") == 18) {
			LvlComplete18.SetActive(true);
			Lvl18Position.SetActive(true);
			CheckPoint18.SetActive (true);
			StartCheckPoint18.SetActive (true);
			CarPosition.transform.position = Lvl18Position.transform.position;
			CarPosition.transform.rotation = Lvl18Position.transform.rotation;
		} else if (PlayerPrefs.GetInt("direction") == 19) {
			LvlComplete19.SetActive(true);
			Lvl19Position.SetActive(true);
			CheckPoint19.SetActive (true);
			StartCheckPoint19.SetActive (true);
			CarPosition.transform.position = Lvl19Position.transform.position;
			CarPosition.transform.rotation = Lvl19Position.transform.rotation;
		} else if (PlayerPrefs.GetInt("direction") == 20) {
			LvlComplete20.SetActive(true);
			Lvl20Position.SetActive(true);
			CheckPoint20.SetActive (true);
			StartCheckPoint20.SetActive (true);
			CarPosition.transform.position = Lvl20Position.transform.position;
			CarPosition.transform.rotation = Lvl20Position.transform.rotation;
		}
	}

	// Update is called once per frame
	void Update () {
		// Copies another script's static flag into inside each frame it is set; OnGUI reads inside
		// together with the other game-over flags.
		if (TouchingRoad.gameOverPanel3) {
			inside = true;
			}
	}
	/// <summary>
	/// Runs for trigger contacts on this object. A trigger tagged "lvlN" stores 1 under the key
	/// "Lvl" followed by N+1; touching "lvl7", for example, sets "Lvl8". The checks are not chained
	/// with else, but an object has one tag, so at most one branch runs per contact. Touching the
	/// same trigger again only rewrites the same value.
	/// </summary>
	void OnTriggerEnter (Collider theCollision) {
			if (theCollision.gameObject.tag == "lvl1") {
				PlayerPrefs.SetInt ("Lvl2" , 1);
				lvlCompletePanel = true;
			}
			if (theCollision.gameObject.tag == "lvl2") {
				PlayerPrefs.SetInt ("Lvl3" , 1);
				lvlCompletePanel = true;
			}
			if (theCollision.gameObject.tag == "lvl3") {
				PlayerPrefs.SetInt ("Lvl4" , 1);
				lvlCompletePanel = true;
			}
			if (theCollision.gameObject.tag == "lvl4") {
				PlayerPrefs.SetInt ("Lvl5" , 1);
				lvlCompletePanel = true;
			}
			if (theCollision.gameObject.tag == "lvl5") {
				PlayerPrefs.SetInt ("Lvl6" , 1);
				lvlCompletePanel = true;
			}
			if (theCollision.gameObject.tag == "lvl6") {
				PlayerPrefs.SetInt ("Lvl7" , 1);
				lvlCompletePanel = true;
			}
			if (theCollision.gameObject.tag == "lvl7") {
				PlayerPrefs.SetInt ("Lvl8" , 1);
				lvlCompletePanel = true;
			}
			if (theCollision.gameObject.tag == "lvl8") {
				PlayerPrefs.SetInt ("Lvl9" , 1);
				lvlCompletePanel = true;
			}
			if (theCollision.gameObject.tag == "lvl9") {
				PlayerPrefs.SetInt ("Lvl10" , 1);
				lvlCompletePanel = true;
			}
			if (theCollision.gameObject.tag == "lvl10") {
				PlayerPrefs.SetInt ("Lvl11" , 1);
				lvlCompletePanel = true;
			}
			if (theCollision.gameObject.tag == "lvl11") {
				PlayerPrefs.SetInt ("Lvl12" , 1);
				lvlCompletePanel = true;
			}
			if (theCollision.gameObject.tag == "lvl12") {
				PlayerPrefs.SetInt ("Lvl13" , 1);
				lvlCompletePanel = true;
			}
			if (theCollision.gameObject.tag == "lvl13") {
				PlayerPrefs.SetInt ("Lvl14" , 1);
				lvlCompletePanel = true;
			}
			if (theCollision.gameObject.tag == "lvl14") {
				PlayerPrefs.SetInt ("Lvl15" , 1);
				lvlCompletePanel = true;
			}
			if (theCollision.gameObject.tag == "lvl15") {
				PlayerPrefs.SetInt ("Lvl16" , 1);
				lvlCompletePanel = true;
			}
			if (theCollision.gameObject.tag == "lvl16") {
				PlayerPrefs.SetInt ("Lvl17" , 1);
				lvlCompletePanel = true;
			}
			if (theCollision.gameObject.tag == "lvl17") {
				PlayerPrefs.SetInt ("Lvl18" , 1);
				lvlCompletePanel = true;
			}
			if (theCollision.gameObject.tag == "lvl18") {
				PlayerPrefs.SetInt ("Lvl19" , 1);
				lvlCompletePanel = true;
			}
			if (theCollision.gameObject.tag == "lvl19") {
				PlayerPrefs.SetInt ("Lvl20" , 1);
				lvlCompletePanel = true;
			}
			// The last level has no next key to unlock, so it sets finish and OnGUI shows the
			// final buttons instead.
			if (theCollision.gameObject.tag == "lvl20") {
				lvlCompletePanel = true;
				finish = true;
			}
		}

	/// <summary>
	/// Unity calls OnGUI for each GUI event, often more than once per frame, and keeps calling it
	/// while Time.timeScale is 0; that is why the panel buttons still work while the game is
	/// frozen.
	/// </summary>
	void OnGUI (){
		// Screen.width is an int but native_width is a float, so this is float division. On a 1920
		// x 1200 screen rx = ry = 1.5, and a Rect at (100, 50, 200, 80) is drawn at (150, 75, 300,
		// 120). Other aspect ratios stretch the two axes unequally.
		float rx = Screen.width / native_width;
		float ry = Screen.height / native_height;
		// The matrix must be set before any GUI call below so that every Rect is drawn in the 1280
		// x 800 units.
		GUI.matrix = Matrix4x4.TRS (new Vector3 (0, 0, 0), Quaternion.identity, new Vector3 (rx, ry, 1));

		if (lvlCompletePanel) {
			if (AdTogle2) {
				AdsManager.Instance.ShowUnityAdd ();
				AdTogle2 = false;
			}
			// Levels 1 to 19 get next, restart and home, and finish switches to the final pair;
			// nothing between the two checks changes finish, so only one set is drawn.
			if (finish == false) {
			
				// Time and sound are set to 0 on every GUI event while a panel shows, which
				// freezes physics and timed Update logic; each button restores both before
				// loading.
				AudioListener.volume = 0;
				Time.timeScale = 0;
				GUI.Box (levelCompleteBackground, "",levelCompleteBackgroundStyle);

				// Next goes back to the level selection scene instead of straight to the following
				// level; the unlock was already saved by OnTriggerEnter.
				if (GUI.Button (nextLevel, "", nextLevelStyle)) {
					AudioListener.volume = 1;
					Time.timeScale = 1;
					lvlCompletePanel = false;
					Application.LoadLevel ("SelectLevel");

				}
				
				// Restart reloads the current scene by index, so Start runs again and sets up the
				// same "direction" level.
				if (GUI.Button (restartIcon, "", restartIconStyle)) {
					AudioListener.volume = 1;
					Time.timeScale = 1;
					lvlCompletePanel = false;
					Application.LoadLevel (Application.loadedLevel);

				}

				if (GUI.Button (homeIcon, "", homeIconStyle)) {
					AudioListener.volume = 1;
					Time.timeScale = 1;
					lvlCompletePanel = false;
					Application.LoadLevel ("Loading");

				}
			}
			if (finish == true) {
				
				AudioListener.volume = 0;
				Time.timeScale = 0;
				GUI.Box (levelCompleteBackground, "",levelCompleteBackgroundStyle);
				
				if (GUI.Button (finalrestartlvl, "", finalrestartlvlStyle)) {
					AudioListener.volume = 1;
					Time.timeScale = 1;
					lvlCompletePanel = false;
					Application.LoadLevel (Application.loadedLevel);

				}

				if (GUI.Button (finalhomeIconlvl, "", finalhomeIconlvlStyle)) {
					AudioListener.volume = 1;
					Time.timeScale = 1;
					lvlCompletePanel = false;
					Application.LoadLevel ("Loading");
				}
			}
		}
		


		// Game over opens when any of three sources is set: inside from Update, a drum collision
		// in OnRoadOrNot, or a car contact in OuterBoundary. This block comes after the
		// level-complete one, so if both hold at once both boxes are drawn, with this one on top.
		if (inside || OnRoadOrNot.gameOverPanel || OuterBoundary.gameOverPanel2) {
			// This uses the same AdTogle2 guard with a different ads call, so no call is made here
			// if the level-complete panel already made one.
			if (AdTogle2) 
			{
				AdsManager.Instance.ShowHeyzappadd ();
				AdTogle2 = false;
			}
			
			AudioListener.volume = 0;
			Time.timeScale = 0;
			GUI.Box (gameOverBackground, "",gameOverBackgroundStyle);
					
			if (GUI.Button (gameRestartIcon, "", gameRestartIconStyle)) {
				AudioListener.volume = 1;
				Time.timeScale = 1;
				// These static flags outlive a scene load, so they are cleared before reloading;
				// OnRoadOrNot and OuterBoundary also clear them in their own Start.
				OnRoadOrNot.gameOverPanel = false;
				OuterBoundary.gameOverPanel2=false;
				Application.LoadLevel (Application.loadedLevel);	
			}
				  if (GUI.Button (gameHomeIcon, "", gameHomeIconStyle)) {
					AudioListener.volume = 1;
					Time.timeScale = 1;
					OnRoadOrNot.gameOverPanel = false;
				OuterBoundary.gameOverPanel2=false;
					Application.LoadLevel ("Loading");

				}
			}
	}
}
