/*
 * Runs the in-level screen flow with Unity's immediate-mode GUI. Start resets the shared static
 * counters, reads the selected level's kill target and destroy allowance, and loads the button and
 * briefing textures. OnGUI then draws whichever screen the static menu value names. It moves from
 * the briefing to the HUD on OK, and from the HUD to pause, level complete or game over as the
 * counters change. Game over and level complete wait for dialogShow, set by a delayed Invoke,
 * before freezing time and switching on their menu objects. Update swaps the player for PosCamera
 * whenever dialogShow is true, and the button handlers at the end undo that freeze or reload a
 * scene.
 */
using UnityEngine;

public class GUIGameScene : MonoBehaviour {
	/// <summary>
	/// Screen size cached in Start; most layouts below are fractions of these two values.
	/// </summary>
	int w,h;
	/// <summary>
	/// Selects the screen OnGUI draws on each pass; static, so it persists across scene reloads
	/// until Start sets it to onStart.
	/// </summary>
	public static MenuOptions menu = MenuOptions.hud; 

	public enum MenuOptions
	{
		onStart,
		hud,
		pause,
		gameover,
		levelComplete,
	};

	/// <summary>
	/// Pushed to the ad banner on every non-loading OnGUI pass: true shows it, false hides it.
	/// </summary>
	private bool showbanner;
	/// <summary>
	/// Static counters, reset in Start and compared in ShowHUD against the current level's targets.
	/// </summary>
	public static int killCount;
	public static int BigDinoKillCount; 
	/// <summary>
	/// Kill target and allowed number of destroyed dinos for the current level, filled by
	/// totalDinos; a level that assigns no value keeps 0.
	/// </summary>
	private int totalDinosToKill = 0;
	public static int destroyedDinos = 0;
	private int totalDestroyAllowed = 0;
	public static bool AllDinosRun = false;
	public GameObject player;
	public GUIStyle fir;
	public GUIStyle zoom;
	public GUIStyle pauseBtnStyle;
	public GUIStyle textStyle;
	public GUIStyle missionDescStyle;
	/// <summary>
	/// Set true by delayDialogTime; while true, Update keeps the player hidden behind PosCamera,
	/// and GameOver and LevelComplete show their menus.
	/// </summary>
	public static bool dialogShow;
	public GUIStyle pauseDialog;
	public GUIStyle gameoverDialog;
	public GUIStyle levelCompleteDialog;
	public GUIStyle resumeBtnStyle;
	public GUIStyle restartBtnStyle;
	public GUIStyle mainmenuBtnStyle;
	public GUIStyle nextBtnStyle;
	public GUIStyle blankDailog;
	public GUIStyle mission1Label;
	public GUIStyle mission2Label;
	public GUIStyle mission3Label;
	public GUIStyle mission4Label;
	public GUIStyle mission5Label;
	public GUIStyle mission6Label;
	public GUIStyle mission7Label;
	public GUIStyle mission8Label;
	public GUIStyle OK;
	public GUIStyle loadingTextStyle;
	private Texture LoadingTex;
	private bool isLoading;
	/// <summary>
	/// Lets LevelComplete advance levelSelected only once per scene load, although it runs on every
	/// OnGUI pass.
	/// </summary>
	private bool incrementLevel = true;
	private bool levelIncremented = true; 
	private FPSInputController script;
	private FPSInputController script2;
	public GameObject PosCamera;
	public GameObject GameOverMenu;
	public GameObject LevelCompleteMenu;
	public GameObject GamePausedMenu;
	/// <summary>
	/// Limits the interstitial ad from GameOver or LevelComplete to one per scene load.
	/// </summary>
	private bool showad = true;

	// Use this for initialization
	void Start () {

		showad = true;
		showbanner = false;
		if(MainMenuHandler.isSound)
		{
			AudioListener.pause = false;
		}
		else
		{
			AudioListener.pause = false;
		}
		// Statics survive scene reloads, so each load must zero them here.
		BigDinoKillCount = 0;
		incrementLevel = true;
		AllDinosRun = false;
		destroyedDinos = 0;
		SetAudioTrue ();
		// Must run after a level has been chosen, since it reads MainMenuHandler.levelSelected.
		totalDinos ();
		PosCamera.transform.position = player.transform.position;

		// timeScale is global, and the pause, game over and level complete screens leave it at 0,
		// so a reloaded scene starts time again.
		Time.timeScale = 1;
		w= Screen.width;
		h= Screen.height;
		dialogShow = false;
		menu = MenuOptions.onStart;
		killCount = 0;
		// Resources.Load with "as Texture2D" yields null when the asset is missing or is not a
		// texture, which leaves that style without a background.
		fir.normal.background= Resources.Load("fire_button")as Texture2D;
		fir.hover.background= Resources.Load("FIRE HOVER")as Texture2D;

		zoom.normal.background= Resources.Load("snipper_mode")as Texture2D;
		zoom.hover.background= Resources.Load("snipper_mode")as Texture2D;

		pauseBtnStyle.normal.background= Resources.Load("pause")as Texture2D;
		pauseBtnStyle.hover.background= Resources.Load("pause")as Texture2D;

		blankDailog.normal.background= Resources.Load("blank")as Texture2D;

		mission1Label.normal.background= Resources.Load("m1")as Texture2D;
		mission2Label.normal.background= Resources.Load("m2")as Texture2D;
		mission3Label.normal.background= Resources.Load("m3")as Texture2D;
		mission4Label.normal.background= Resources.Load("m4")as Texture2D;
		mission5Label.normal.background= Resources.Load("m5")as Texture2D;
		mission6Label.normal.background= Resources.Load("m6")as Texture2D;
		mission7Label.normal.background= Resources.Load("m7")as Texture2D;
		mission8Label.normal.background= Resources.Load("m8")as Texture2D;
		OK.normal.background = Resources.Load("ok")as Texture2D;

		LoadingTex = Resources.Load("LoadingBg")as Texture2D;

	}

	void Update () {	
		if (Input.GetKeyDown(KeyCode.Escape))
		{
		}

		// While a dialog is up, the player is hidden and PosCamera takes its place; otherwise
		// PosCamera is kept inactive.
		if(dialogShow)
		{
			disableScript();
		}
		else
		{
			PosCamera.SetActive(false);
		}
	}

	void OnGUI () {
		// Loading returns before the banner update below, so the banner keeps its last state while
		// a scene loads.
		if(isLoading)
		{
			ShowLoading();
			return;
		}
		else	{
			switch(menu)
			{
				case MenuOptions.onStart:
					ShowOnStartMission();
					break;
				case MenuOptions.hud:
					ShowHUD();
					break;
				case MenuOptions.pause:
					PauseMenu();
					break;
				case MenuOptions.levelComplete:	
					LevelComplete();
					break;
				case MenuOptions.gameover:
					GameOver ();
					break;
			}
		}

		if (showbanner) {
			AdsManager.SharedObject().ShowBanner();
		} else {
			AdsManager.SharedObject().HideBanner();
		}
	}

	/// <summary>
	/// Maps levelSelected to its targets. For example, level 5 needs exactly five kills and
	/// tolerates two destroyed dinos, while level 4 tolerates none.
	/// </summary>
	void totalDinos()
	{
		if (MainMenuHandler.levelSelected == 1) {
			totalDestroyAllowed = 1;
			totalDinosToKill = 1;		
		} else if (MainMenuHandler.levelSelected == 2) {
			totalDestroyAllowed = 1;
			totalDinosToKill = 2;
		} else if (MainMenuHandler.levelSelected == 3) {
			totalDestroyAllowed = 1;
			totalDinosToKill = 3;
		} else if (MainMenuHandler.levelSelected == 4) {
			totalDestroyAllowed = 0;
			totalDinosToKill = 3;
		} else if (MainMenuHandler.levelSelected == 5) {
			totalDestroyAllowed = 2;
			totalDinosToKill = 5;
		} else if (MainMenuHandler.levelSelected == 6) {
			totalDestroyAllowed = 1;
			totalDinosToKill = 3;
		} else if (MainMenuHandler.levelSelected == 7) {
			totalDestroyAllowed = 1;
			totalDinosToKill = 3;
		} else if (MainMenuHandler.levelSelected == 8) {
		
			totalDinosToKill = 2;
		
		} else if (MainMenuHandler.levelSelected == 9) {

			totalDinosToKill = 2;
		} else if (MainMenuHandler.levelSelected == 10) {
		
			totalDinosToKill = 2;
		
		}
	}

	// On Start Navigation

	void  ShowOnStartMission () {

		// Each branch draws the same dialog frame, mission badge, description and OK button,
		// differing only in badge and text; pressing OK moves to the HUD.
		if (MainMenuHandler.levelSelected==1) 
		{		
			GUI.Box(new Rect(.2f*w, .2f*h, .6f*w, .6f*h),string.Empty,blankDailog); 	
			GUI.Label(new Rect(.4f*w, .25f*h, .2f*w, .1f*h),string.Empty,mission1Label); 
			// Font sizes scale with the shorter screen side through GetFontSize.
			missionDescStyle.fontSize =GetFontSize(23);
			GUI.Label(new Rect(.4f*w, .38f*h, .2f*w, .2f*h),"Kill One Dino To Clear Level",missionDescStyle); 
			if (GUI.Button(new Rect(.44f*w, .63f*h, .13f*w, .115f*h),string.Empty, OK)) 
			{
				menu= MenuOptions.hud;
			}
		} 
		else if (MainMenuHandler.levelSelected== 2) 
		{
			GUI.Box(new Rect(.2f*w, .2f*h, .6f*w, .6f*h),string.Empty,blankDailog); 	
			GUI.Label(new Rect(.4f*w, .25f*h, .2f*w, .1f*h),string.Empty,mission2Label); 
			missionDescStyle.fontSize =GetFontSize(23);
			GUI.Label(new Rect(.4f*w, .38f*h, .2f*w, .2f*h),"Kill Two Dinos To Clear Level",missionDescStyle); 
			if (GUI.Button(new Rect(.44f*w, .63f*h, .13f*w, .115f*h),string.Empty, OK)) 
			{
				
				menu= MenuOptions.hud;
			}
		} 
		else if (MainMenuHandler.levelSelected== 3) 
		{		
			GUI.Box(new Rect(.2f*w, .2f*h, .6f*w, .6f*h),string.Empty,blankDailog); 	
			GUI.Label(new Rect(.4f*w, .25f*h, .2f*w, .1f*h),string.Empty,mission3Label); 
			missionDescStyle.fontSize =GetFontSize(23);
			GUI.Label(new Rect(.4f*w, .38f*h, .2f*w, .2f*h),"Kill Three Dinos To Clear Level",missionDescStyle); 

			if (GUI.Button(new Rect(.44f*w, .63f*h, .13f*w, .115f*h),string.Empty, OK)) 
			{		
				menu= MenuOptions.hud;
			}
		} 
		else if (MainMenuHandler.levelSelected== 4) 
		{
			GUI.Box(new Rect(.2f*w, .2f*h, .6f*w, .6f*h),string.Empty,blankDailog); 
			textStyle.fontSize = GetFontSize(15);
			GUI.Label(new Rect(.4f*w, .25f*h, .2f*w, .1f*h),string.Empty,mission4Label); 
			missionDescStyle.fontSize =GetFontSize(23);
			GUI.Label(new Rect(.4f*w, .38f*h, .2f*w, .2f*h),"Kill Three Dinos To Clear Level",missionDescStyle); 
			missionDescStyle.fontSize =GetFontSize(30);
			GUI.Label(new Rect(.4f*w, .45f*h, .2f*w, .2f*h),"Hint : On Bullet Shot All Dinos Run Away",missionDescStyle); 
			if (GUI.Button(new Rect(.44f*w, .63f*h, .13f*w, .115f*h),string.Empty, OK)) {
				menu= MenuOptions.hud;
			}
		}
		else if (MainMenuHandler.levelSelected== 5) 
		{
			GUI.Box(new Rect(.2f*w, .2f*h, .6f*w, .6f*h),string.Empty,blankDailog); 		
			textStyle.fontSize = GetFontSize(15);
			GUI.Label(new Rect(.4f*w, .25f*h, .2f*w, .1f*h),string.Empty,mission5Label); 
			missionDescStyle.fontSize =GetFontSize(23);
			GUI.Label(new Rect(.4f*w, .38f*h, .2f*w, .2f*h),"Kill Five Dinos",missionDescStyle);   
			missionDescStyle.fontSize =GetFontSize(30);
			GUI.Label(new Rect(.4f*w, .45f*h, .2f*w, .2f*h),"Hint : On Bullet Shot All Dinos Run Away",missionDescStyle); 
		
			if (GUI.Button(new Rect(.44f*w, .63f*h, .13f*w, .115f*h),string.Empty, OK)) {
				menu= MenuOptions.hud;
			}
		}
		else if (MainMenuHandler.levelSelected== 6) 
		{
			GUI.Box(new Rect(.2f*w, .2f*h, .6f*w, .6f*h),string.Empty,blankDailog); 		
			textStyle.fontSize = GetFontSize(15);
			GUI.Label(new Rect(.4f*w, .25f*h, .2f*w, .1f*h),string.Empty,mission6Label); 
			missionDescStyle.fontSize =GetFontSize(23);
			GUI.Label(new Rect(.4f*w, .38f*h, .2f*w, .2f*h),"Kill Three Dinos",missionDescStyle);   
			missionDescStyle.fontSize =GetFontSize(30);
			GUI.Label(new Rect(.4f*w, .45f*h, .2f*w, .2f*h),"Hint : On Bullet Shot Some Dinos Move Towards You",missionDescStyle); 

			if (GUI.Button(new Rect(.44f*w, .63f*h, .13f*w, .115f*h),string.Empty, OK)) {
				menu= MenuOptions.hud;
			}

		}
		else if (MainMenuHandler.levelSelected== 7) 
		{
			GUI.Box(new Rect(.2f*w, .2f*h, .6f*w, .6f*h),string.Empty,blankDailog); 		
			textStyle.fontSize = GetFontSize(15);
			GUI.Label(new Rect(.4f*w, .25f*h, .2f*w, .1f*h),string.Empty,mission7Label); 
			missionDescStyle.fontSize =GetFontSize(23);
			GUI.Label(new Rect(.4f*w, .38f*h, .2f*w, .2f*h),"Kill Five Dinos",missionDescStyle);   
			missionDescStyle.fontSize =GetFontSize(30);
			GUI.Label(new Rect(.4f*w, .45f*h, .2f*w, .2f*h),"Hint : On Bullet Shot Some Dinos Move Towards You",missionDescStyle); 
			if (GUI.Button(new Rect(.44f*w, .63f*h, .13f*w, .115f*h),string.Empty, OK)) {
				menu= MenuOptions.hud;
			}
		}

		else if (MainMenuHandler.levelSelected== 8) 
		{
			GUI.Box(new Rect(.2f*w, .2f*h, .6f*w, .6f*h),string.Empty,blankDailog); 		
			textStyle.fontSize = GetFontSize(15);
			GUI.Label(new Rect(.4f*w, .25f*h, .2f*w, .1f*h),string.Empty,mission8Label); 
			missionDescStyle.fontSize =GetFontSize(23);
			GUI.Label(new Rect(.4f*w, .38f*h, .2f*w, .2f*h),"Kill Eight Dinos",missionDescStyle);   
			missionDescStyle.fontSize =GetFontSize(30);
			GUI.Label(new Rect(.4f*w, .45f*h, .2f*w, .2f*h),"Hint : On Bullet Shot Some Dinos Move Towards You",missionDescStyle); 
			if (GUI.Button(new Rect(.44f*w, .63f*h, .13f*w, .115f*h),string.Empty, OK)) {
				menu= MenuOptions.hud;
			}
		}
	}

	// Heads Up Display

	void  ShowHUD () {

		// The fire and zoom buttons are drawn, but their click results are not used here; both
		// take their height from the screen width, so they stay square.
		GUI.Button(new Rect(Screen.width *.8f, Screen.height *.8f, Screen.width *.11f,Screen.width *.11f),string.Empty, fir);

		GUI.Button(new Rect(Screen.width *.9f, Screen.height *.6f, Screen.width *.09f,Screen.width *.09f),string.Empty, zoom);

		// Pausing also turns on the banner and requests an interstitial ad.
		if (GUI.Button(new Rect(.88f*w, .05f*h, .1f*w, .1f*w),string.Empty, pauseBtnStyle)) {
			menu= MenuOptions.pause;
			showbanner = true;
			AdsManager.SharedObject ().ShowInterstitialAd ();
		}

		// Levels 6 to 8 need a minimum kill count plus an exact BigDinoKillCount. For example,
		// level 7 completes at killCount 3 or more with BigDinoKillCount 2, but not with 3.
		if (MainMenuHandler.levelSelected == 6) {
			if (killCount >= 2 && BigDinoKillCount == 1)
			{
				menu = MenuOptions.levelComplete;
			}
		} else if (MainMenuHandler.levelSelected == 7) {
			if (killCount >= 3 && BigDinoKillCount == 2)
			{
				menu = MenuOptions.levelComplete;
			}
		} else if (MainMenuHandler.levelSelected == 8) {
			if (killCount >= 6 && BigDinoKillCount == 2)
			{
				menu = MenuOptions.levelComplete;
			}
		}

		// All other levels complete only when killCount equals the target, using equality rather
		// than "at least".
		if (totalDinosToKill == killCount && MainMenuHandler.levelSelected != 6 && MainMenuHandler.levelSelected != 7 && MainMenuHandler.levelSelected != 8) {
			menu = MenuOptions.levelComplete;
		}

		// Checked after the completion checks, so if both hold in one pass, game over wins. For
		// example, level 4 allows 0, so the first destroyed dino ends the game.
		if (totalDestroyAllowed < destroyedDinos) {
			print ("totalDestroyAllowed : " + totalDestroyAllowed);
			print ("destroyedDinos : " + destroyedDinos);
			menu = MenuOptions.gameover;
		}
		// Shows the current mission badge in the top-left corner during play.
		if (MainMenuHandler.levelSelected== 1) {
			GUI.Label(new Rect(.01f*w,.05f*h,.2f*w,.1f*h),string.Empty,mission1Label);
		} else if (MainMenuHandler.levelSelected== 2) {
			GUI.Label(new Rect(.01f*w,.05f*h,.2f*w,.1f*h),string.Empty,mission2Label);
		} else if (MainMenuHandler.levelSelected== 3) {
			GUI.Label(new Rect(.01f*w,.05f*h,.2f*w,.1f*h),string.Empty,mission3Label);
		} else if (MainMenuHandler.levelSelected== 4) {
			GUI.Label(new Rect(.01f*w,.05f*h,.2f*w,.1f*h),string.Empty,mission4Label);
		} else if (MainMenuHandler.levelSelected== 5) {
			GUI.Label(new Rect(.01f*w,.05f*h,.2f*w,.1f*h),string.Empty,mission5Label);
		} else if (MainMenuHandler.levelSelected== 6) {
			GUI.Label(new Rect(.01f*w,.05f*h,.2f*w,.1f*h),string.Empty,mission6Label);
		} else if (MainMenuHandler.levelSelected== 7) {
			GUI.Label(new Rect(.01f*w,.05f*h,.2f*w,.1f*h),string.Empty,mission7Label);
		} else if (MainMenuHandler.levelSelected== 8) {
			GUI.Label(new Rect(.01f*w,.05f*h,.2f*w,.1f*h),string.Empty,mission8Label);
		}

	}


	void PauseMenu () {
		// Runs on every OnGUI pass while paused, holding time and audio stopped and showing only
		// the paused menu object.
		AudioListener.pause = true;
		dialogShow = true; 
		Time.timeScale = 0;
		GameOverMenu.SetActive(false);
		GamePausedMenu.SetActive(true);
		LevelCompleteMenu.SetActive(false);

	}

	/// <summary>
	/// Runs on each OnGUI pass once menu is gameover; the ad is requested only on the first pass.
	/// </summary>
	void  GameOver () {
		if (showad) {
			showad = false;
			showbanner = true;
			AdsManager.SharedObject ().ShowInterstitialAd ();
		}
		// Invoke uses scaled time, which is still 1 here, so dialogShow turns true about two
		// seconds after game over; each pass schedules another call that sets the same flag.
		Invoke("delayDialogTime",2f);
		if (dialogShow) {
			Time.timeScale = 0;
			AudioListener.pause = true;
			GameOverMenu.SetActive(true);
			GamePausedMenu.SetActive(false);
			LevelCompleteMenu.SetActive(false);
		}	
	}

	void LevelComplete () {
		if (showad) {
			showad = false;
			showbanner = true;
			AdsManager.SharedObject ().ShowInterstitialAd ();
		}
		// Saved progress under LEVEL is raised only if this level exceeds it. The level then
		// advances, wrapping past 8 to 1; for example, finishing level 8 stores 8 and sets
		// levelSelected to 1.
		if (incrementLevel) {
			if(MainMenuHandler.levelSelected > PlayerPrefs.GetInt("LEVEL",0) && levelIncremented)
			{
				PlayerPrefs.SetInt("LEVEL",MainMenuHandler.levelSelected);
				PlayerPrefs.Save();
			}
			MainMenuHandler.levelSelected += 1;
			if(MainMenuHandler.levelSelected > 8)
				MainMenuHandler.levelSelected = 1;
			
			incrementLevel = false;

		}
		Invoke ("delayDialogTime", 2f);
		// Until the delay elapses the scene keeps running, and this screen draws nothing.
		if (dialogShow) {
			AudioListener.pause = true;
			Time.timeScale = 0;
			GameOverMenu.SetActive(false);
			GamePausedMenu.SetActive(false);
			LevelCompleteMenu.SetActive(true);
		}
	}

	/// <summary>
	/// Covers the screen with the loading texture and a centred label. The label box is half the
	/// width wide and a tenth of the width tall; for example, at 1000 by 500 it spans x 250 to 750
	/// and y 200 to 300.
	/// </summary>
	void ShowLoading ()
	{
		AudioListener.pause = true;
		GUI.DrawTexture(new Rect(0,0,w,h),LoadingTex);
		loadingTextStyle.fontSize = GetFontSize(10);
		loadingTextStyle.normal.textColor = Color.white;
		loadingTextStyle.alignment = TextAnchor.MiddleCenter;
		GUI.Label(new Rect(0.5f *w- 0.5f * w * 0.5f,0.5f *h- 0.1f * w * 0.5f,0.5f *w,0.1f *w),"Loading...",loadingTextStyle);

	}

	public int GetFontSize (int Ratio)
	{
		// Uses integer division of the shorter screen side. For example, 1280 by 720 with ratio 23
		// gives 720 / 23 = 31.
		return Mathf.Min (Screen.width, Screen.height) / Ratio;
	}

	void disableScript()
	{
		// Called every frame while dialogShow is true, so PosCamera copies the player's pose
		// before the player is deactivated.
		PosCamera.SetActive(true);
		PosCamera.transform.position = player.transform.position;
		PosCamera.transform.rotation = player.transform.rotation;
		player.SetActive (false);
	}

	/// <summary>
	/// Target of the delayed Invoke calls in GameOver and LevelComplete.
	/// </summary>
	void delayDialogTime(){
		dialogShow = true;
	}

	/// <summary>
	/// Undoes what PauseMenu and Update did: restores audio, time and the player, clears dialogShow
	/// and hides every menu object.
	/// </summary>
	void resumeBtn(){
		showbanner = false;
		SetAudioTrue ();
		menu = MenuOptions.hud;
		player.SetActive (true);
		Time.timeScale = 1;
		dialogShow = false;
		GameOverMenu.SetActive(false);
		GamePausedMenu.SetActive(false);
		LevelCompleteMenu.SetActive(false);
	}

	void MainMenuBtn()
	{
		// isLoading makes OnGUI draw only the loading screen until the new scene replaces this
		// one.
		isLoading  = true;
		Time.timeScale = 1;
		
		Application.LoadLevel("MainMenuDino");
	}

	void RestartBtn(){


		// LevelComplete has already advanced levelSelected, so replaying a completed level steps
		// it back, wrapping below 1 to 8. For example, after finishing level 8 it is 1 and returns
		// to 8.
		if (LevelCompleteMenu.activeSelf) {
			MainMenuHandler.levelSelected -=1;
			if(MainMenuHandler.levelSelected < 1)
				MainMenuHandler.levelSelected = 8;
		}

		Time.timeScale = 1;
		Application.LoadLevel(Application.loadedLevel);
	}

	/// <summary>
	/// Reloads this scene, whose Start reads the level that LevelComplete already advanced to.
	/// </summary>
	void NextBtn(){
		Time.timeScale = 1;
		player.SetActive (true);
		Application.LoadLevel(Application.loadedLevel);

	}

	void SetAudioTrue()
	{
		AudioListener.pause = false;
	}
}
