/*
 * Shows two pages of ten level buttons and locks each button unless PlayerPrefs holds 1 under its
 * key. On a pick it stores the level number under "direction" and loads the Levels scene.
 * Activation of that load waits for an interstitial flag on AdsManager, with a seven-second
 * fallback that loads the scene directly. Once a level is picked, levelbtnpressed hides every
 * button and only a loading box is drawn, so a second pick can't start more coroutines.
 */
using UnityEngine;
using System.Collections;

public class LevelSelectionScript : MonoBehaviour {


	/// <summary>
	/// Set on the first level pick and never cleared in this class; it keeps the menu in its
	/// loading state until the scene changes.
	/// </summary>
	bool levelbtnpressed = false;
	/// <summary>
	/// false shows levels 1-10 and true shows 11-20; the same ten Rects serve both pages.
	/// </summary>
	bool WhichLevelGroup = false;

	public GUIStyle backgroundStyle, backButtonStyle, OneToTenImage, ElevenToTwentyImage;
	public GUIStyle oneStyle, twoStyle, threeStyle, fourStyle, fiveStyle, sixStyle, sevenStyle, eightStyle, nineStyle, tenStyle, ElevenStyle, TwelveStyle, ThirteenStyle, FourteenStyle, FifteenStyle, SixteenStyle, SeventeenStyle, EighteenStyle, NineteenStyle, TwentyStyle;
	public GUIStyle lockImage,LoadingImage;

	public Rect background,backButton, OneToTen, ElevenToTwenty ;
	public Rect one, two, three, four, five, six, seven, eight, nine, ten;

	public float native_width = 1280;
	public float native_height = 800;

	// Use this for initialization
	void Start () {

		// Cleared on entry so a flag still set from an earlier visit can't activate the next load
		// at once.
		AdsManager.Instance.isinterstitialclicked = false;
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	IEnumerator LoadPlay()
	{

		// The load begins in the background but activation is held; while activation is
		// disallowed, Unity stops progress at 0.9 and isDone stays false until
		// allowSceneActivation is set.
		AsyncOperation ao = Application.LoadLevelAsync("Levels");
		ao.allowSceneActivation = false;
		
		while (!ao.isDone)
		{
			
			// Activation needs both a ready load and the interstitial flag; without the flag the
			// loop yields every frame until LoadIfAdNotShow replaces the scene.
			if (ao.progress >= 0.9f && AdsManager.Instance.isinterstitialclicked==true  )
			{
				ao.allowSceneActivation = true;
			}
			yield return null;
		}
	}
	/// <summary>
	/// Called through Invoke seven seconds after a pick; it loads synchronously whether or not the
	/// async load has finished.
	/// </summary>
	void LoadIfAdNotShow()
	{
		Application.LoadLevel ("Levels");
	}

	IEnumerator LoadInterstial()
	{
		
		// Waits two seconds after the pick before asking AdsManager to show the interstitial.
		yield return new WaitForSeconds (2);
		AdsManager.Instance.ShowInterstitial ();
		
	}




	void OnGUI(){
		
		// Same 1280x800 design-space scaling as the other menus.
		float rx = Screen.width / native_width;
		float ry = Screen.height / native_height;
		GUI.matrix = Matrix4x4.TRS(new Vector3(0, 0, 0), Quaternion.identity, new Vector3(rx, ry, 1)); 
		
		
		GUI.Box (background,"", backgroundStyle);
		if (!levelbtnpressed) {
		if(GUI.Button(backButton,"",backButtonStyle)){
			Application.LoadLevel("HomeMenu");
			
		}
		
		if(GUI.Button(ElevenToTwenty,"",ElevenToTwentyImage)){
			// Page buttons only flip the flag; the level grid below redraws for the new page in
			// the same pass.
			WhichLevelGroup = true;
			
		}
		
		if(GUI.Button(OneToTen,"",OneToTenImage)){
			WhichLevelGroup = false;
			
		}
		
		// Each slot follows one pattern: check the "LvlN" key, then draw the styled button or a
		// lock box. On click it sets direction to N, starts LoadPlay and LoadInterstial, schedules
		// LoadIfAdNotShow in 7 seconds and sets levelbtnpressed.
		if(WhichLevelGroup){
			
			// Any stored value other than 1, including the 0 that GetInt returns for a missing
			// key, shows the lock.
			if (PlayerPrefs.GetInt ("Lvl11") == 1) {
				
				
				if(GUI.Button(one,"",ElevenStyle)){
					PlayerPrefs.SetInt("direction", 11);
					// Coroutines are started by name, so renaming LoadPlay or LoadInterstial
					// breaks these calls only at run time; the same holds for the Invoke string.
					StartCoroutine("LoadPlay");
					StartCoroutine ("LoadInterstial");
					Invoke("LoadIfAdNotShow",7f);
					levelbtnpressed = true;
					
					
				}}
			else 
				GUI.Box(one,"",lockImage);
			
			
			if (PlayerPrefs.GetInt("Lvl12") ==1){
				
				
				if(GUI.Button(two,"",TwelveStyle)){
					PlayerPrefs.SetInt("direction", 12);
					StartCoroutine("LoadPlay");
					StartCoroutine ("LoadInterstial");
					Invoke("LoadIfAdNotShow",7f);
					levelbtnpressed = true;
					
					
				}}
			else 
				GUI.Box(two,"",lockImage);
			
			
			
			if (PlayerPrefs.GetInt("Lvl13")==1){
				
				
				if(GUI.Button(three,"",ThirteenStyle)){
					PlayerPrefs.SetInt("direction", 13);
					StartCoroutine("LoadPlay");
					StartCoroutine ("LoadInterstial");
					Invoke("LoadIfAdNotShow",7f);
					levelbtnpressed = true;
					
				}}
			else 
				GUI.Box(three,"",lockImage);
			
			
			
			if (PlayerPrefs.GetInt("Lvl14") ==1){
				
				
				if(GUI.Button(four,"",FourteenStyle)){
					PlayerPrefs.SetInt("direction", 14);
					StartCoroutine("LoadPlay");
					StartCoroutine ("LoadInterstial");
					Invoke("LoadIfAdNotShow",7f);
					levelbtnpressed = true;
					
				}}
			else 
				GUI.Box(four,"",lockImage);
			
			
			if (PlayerPrefs.GetInt("Lvl15") ==1){
				
				
				if(GUI.Button(five,"",FifteenStyle)){
					PlayerPrefs.SetInt("direction", 15);
					StartCoroutine("LoadPlay");
					StartCoroutine ("LoadInterstial");
					Invoke("LoadIfAdNotShow",7f);
					levelbtnpressed = true;
					
				}}
			else 
				GUI.Box(five,"",lockImage);
			
			
			if (PlayerPrefs.GetInt("Lvl16")==1){
				
				
				if(GUI.Button(six,"",SixteenStyle)){
					PlayerPrefs.SetInt("direction", 16);
					StartCoroutine("LoadPlay");
					StartCoroutine ("LoadInterstial");
					Invoke("LoadIfAdNotShow",7f);
					levelbtnpressed = true;
					
				}}
			else 
				GUI.Box(six,"",lockImage);
			
			
			
			
			if (PlayerPrefs.GetInt("Lvl17")==1){
				
				
				if(GUI.Button(seven,"",SeventeenStyle)){
					PlayerPrefs.SetInt("direction", 17);
					StartCoroutine("LoadPlay");
					StartCoroutine ("LoadInterstial");
					Invoke("LoadIfAdNotShow",7f);
					levelbtnpressed = true;
					
				}}
			else 
				GUI.Box(seven,"",lockImage);
			
			
			
			if (PlayerPrefs.GetInt("Lvl18") ==1){
				
				
				if(GUI.Button(eight,"",EighteenStyle)){
					PlayerPrefs.SetInt("direction", 18);
					StartCoroutine("LoadPlay");
					StartCoroutine ("LoadInterstial");
					Invoke("LoadIfAdNotShow",7f);
					levelbtnpressed = true;
					
				}}
			else 
				GUI.Box(eight,"",lockImage);
			
			if (PlayerPrefs.GetInt("Lvl19")==1){
				
				
				if(GUI.Button(nine,"",NineteenStyle)){
					PlayerPrefs.SetInt("direction", 19);
					StartCoroutine("LoadPlay");
					StartCoroutine ("LoadInterstial");
					Invoke("LoadIfAdNotShow",7f);
					levelbtnpressed = true;
					
				}}
			else 
				GUI.Box(nine,"",lockImage);
			
			
			
			if (PlayerPrefs.GetInt("Lvl20") ==1){
				
				
				if(GUI.Button(ten,"",TwentyStyle)){
					PlayerPrefs.SetInt("direction", 20);
					StartCoroutine("LoadPlay");
					StartCoroutine ("LoadInterstial");
					Invoke("LoadIfAdNotShow",7f);
					levelbtnpressed = true;
					
				}}
			else 
				GUI.Box(ten,"",lockImage);
			
		}else{
			
			// Level 1 has no unlock check and is always playable; levels 1 and 2 start no
			// LoadInterstial, so their load proceeds only once the flag is set or the 7-second
			// fallback fires.
			if (GUI.Button(one,"",oneStyle)){
				PlayerPrefs.SetInt("direction", 1);
				StartCoroutine("LoadPlay");
				Invoke("LoadIfAdNotShow",7f);
				levelbtnpressed = true;
				
				
			}
			
			
			if (PlayerPrefs.GetInt ("Lvl2") == 1) {
				
				
				if(GUI.Button(two,"",twoStyle)){
					PlayerPrefs.SetInt("direction", 2);
					StartCoroutine("LoadPlay");
					Invoke("LoadIfAdNotShow",7f);
					levelbtnpressed = true;
					
					
				}}
			else 
				GUI.Box(two,"",lockImage);
			
			
			if (PlayerPrefs.GetInt("Lvl3") ==1){
				
				if(GUI.Button(three,"",threeStyle)){
					PlayerPrefs.SetInt("direction", 3);
					StartCoroutine("LoadPlay");
					StartCoroutine ("LoadInterstial");
					Invoke("LoadIfAdNotShow",7f);
					levelbtnpressed = true;
					
					
				}}
			else 
				GUI.Box(three,"",lockImage);
			
			
			
			if (PlayerPrefs.GetInt("Lvl4")==1){
				
				
				if(GUI.Button(four,"",fourStyle)){
					PlayerPrefs.SetInt("direction", 4);
					StartCoroutine("LoadPlay");
					StartCoroutine ("LoadInterstial");
					Invoke("LoadIfAdNotShow",7f);
					levelbtnpressed = true;
					
				}}
			else 
				GUI.Box(four,"",lockImage);
			
			
			if (PlayerPrefs.GetInt("Lvl5") ==1){
				
				
				if(GUI.Button(five,"",fiveStyle)){
					PlayerPrefs.SetInt("direction", 5);
					StartCoroutine("LoadPlay");
					StartCoroutine ("LoadInterstial");
					Invoke("LoadIfAdNotShow",7f);
					levelbtnpressed = true;
					
				}}
			else 
				GUI.Box(five,"",lockImage);
			
			
			if (PlayerPrefs.GetInt("Lvl6")==1){
				
				
				if(GUI.Button(six,"",sixStyle)){
					PlayerPrefs.SetInt("direction", 6);
					StartCoroutine("LoadPlay");
					StartCoroutine ("LoadInterstial");
					Invoke("LoadIfAdNotShow",7f);
					levelbtnpressed = true;
					
				}}
			else 
				GUI.Box(six,"",lockImage);
			
			
			
			
			if (PlayerPrefs.GetInt("Lvl7")==1){
				
				
				if(GUI.Button(seven,"",sevenStyle)){
					PlayerPrefs.SetInt("direction", 7);
					StartCoroutine("LoadPlay");
					StartCoroutine ("LoadInterstial");
					Invoke("LoadIfAdNotShow",7f);
					levelbtnpressed = true;
					
				}}
			else 
				GUI.Box(seven,"",lockImage);
			
			
			
			if (PlayerPrefs.GetInt("Lvl8") ==1){
				
				
				if(GUI.Button(eight,"",eightStyle)){
					PlayerPrefs.SetInt("direction", 8);
					StartCoroutine("LoadPlay");
					StartCoroutine ("LoadInterstial");
					Invoke("LoadIfAdNotShow",7f);
					levelbtnpressed = true;
					
				}}
			else 
				GUI.Box(eight,"",lockImage);
			
			if (PlayerPrefs.GetInt("Lvl9")==1){
				
				
				if(GUI.Button(nine,"",nineStyle)){
					PlayerPrefs.SetInt("direction", 9);
					StartCoroutine("LoadPlay");
					StartCoroutine ("LoadInterstial");
					Invoke("LoadIfAdNotShow",7f);
					levelbtnpressed = true;
					
				}}
			else 
				GUI.Box(nine,"",lockImage);
			
			
			
			if (PlayerPrefs.GetInt("Lvl10") ==1){
				
				
				if(GUI.Button(ten,"",tenStyle)){
					PlayerPrefs.SetInt("direction", 10);
					StartCoroutine("LoadPlay");
					StartCoroutine ("LoadInterstial");
					Invoke("LoadIfAdNotShow",7f);
					levelbtnpressed = true;
					
				}}
			else 
				GUI.Box(ten,"",lockImage);
		}}else{
			// Replaces the menu after a pick until the Levels scene loads; the Rect is in
			// design-space units with zero width and height.
			GUI.Box(new Rect(450,450,0,0),"Loading . . .", LoadingImage);

		}


		
		
		
	}
	
}
