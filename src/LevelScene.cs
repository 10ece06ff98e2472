/*
 * Draws a ten-button level picker over a dialog background and, when an unlocked button is
 * pressed, records the chosen level and loads the game scene. The highest unlocked level is read
 * from the stored "SCENE" value in Start, and level n opens only when that value is at least n.
 * Locked buttons are still drawn and still react to clicks, but they get a padlock and do nothing.
 * The choice goes into MainMenuHandler.levelSelected through currentScene, which SceneManager
 * reads after the new scene loads.
 */
using UnityEngine;

public class LevelScene : MonoBehaviour {
	
	/// <summary>
	/// Screen size is cached once in Start, and every rectangle in OnGUI is derived from these two
	/// values.
	/// </summary>
	private int w, h;
	public Texture BackgroundTexture;
	public Texture lockButton;
	
	public GUIStyle Scene1;
	public GUIStyle Scene2;
	public GUIStyle Scene3;
	public GUIStyle Scene4;
	public GUIStyle Scene5;
	public GUIStyle Scene6;
	public GUIStyle Scene7;
	public GUIStyle Scene8;
	public GUIStyle Scene9;
	public GUIStyle Scene10;
	private	Texture LoadingTex;
	private bool isLoading = false;
	public GUIStyle MainGUI;
	public static bool showLevelScene;
	public Transform AdmobInterst;
	int GameIndex = 1;
	public bool showAd =  true;
	/// <summary>
	/// Static forwarding property, so the chosen level outlives this component when the next scene
	/// loads.
	/// </summary>
	public static int currentScene { get { return MainMenuHandler.levelSelected; } set { MainMenuHandler.levelSelected = value; } }
	LTRect LevelButton;
	
	
	float yPos;
	/// <summary>
	/// Highest unlocked level; each button compares against it to decide whether it opens and
	/// whether it gets a padlock.
	/// </summary>
	int scene = 1;
	void Start () {
		// With no stored key this returns 1, so on a first run only level 1 is open.
		scene = PlayerPrefs.GetInt("SCENE",1);
		w = Screen.width;
		h = Screen.height;
		LoadingTex = Resources.Load("LoadingBg") as Texture;
		BackgroundTexture = Resources.Load("levelDialogBox") as Texture;	
		lockButton = Resources.Load("lock") as Texture2D;
		
		Scene1.normal.background = Resources.Load("scene1") as Texture2D;
		Scene2.normal.background = Resources.Load("scene2") as Texture2D;
		Scene3.normal.background = Resources.Load("scene3") as Texture2D;
		Scene4.normal.background = Resources.Load("scene4") as Texture2D;
		Scene5.normal.background = Resources.Load("scene5") as Texture2D;
		Scene6.normal.background = Resources.Load("scene6") as Texture2D;
		Scene7.normal.background = Resources.Load("scene7") as Texture2D;
		Scene8.normal.background = Resources.Load("scene8") as Texture2D;
		Scene9.normal.background = Resources.Load("scene9") as Texture2D;
		Scene10.normal.background = Resources.Load("scene10") as Texture2D;	

	}
	void OnGUI()
	{
		// Draws nothing until MainMenuHandler sets showLevelScene as the main menu starts. Each
		// button click clears it again.
		if(showLevelScene == false)
			return;
		// Stops this object's animation on every frame in which the picker is drawn.
		animation.Stop();
		if(showAd == true)
		{
			showAd = false;
		}
		// Dialog is 70% of screen width and 65% of height, centred; on 960x640 it is 672x416 at
		// (144, 112).
		Rect rect = new Rect(0.5f * w - 0.7f *w * 0.5f,0.5f* h -0.65f * h * 0.5f,0.7f * w,0.65f * h);
		GUI.DrawTexture(rect,this.BackgroundTexture);
		// Button area is 85% of the dialog width and half its height, centred on screen; on
		// 960x640 it is 571.2x208 at (194.4, 216). Coordinates inside the group are relative to
		// this rectangle.
		Rect groupRect = new Rect(0.5f *w - 0.85f *rect.width *0.5f,0.5f* h -0.5f * rect.height * 0.5f,0.85f *rect.width,0.5f * rect.height);
		GUI.BeginGroup(groupRect);
		float groupWidth = groupRect.width;
		float groupHeight = groupRect.height;
		// Five columns start at 2%, 22%, 42%, 62% and 82% of the group width, each 16% wide, in
		// two rows at 2% and 56% of its height, each 45% tall. Level 1 has no unlock check.
		if (GUI.Button (new Rect(groupWidth*0.02f, groupHeight *0.02f, groupWidth * 0.16f, groupHeight*0.45f), "", Scene1)) 
		{
			
			audio.PlayOneShot(audio.clip);
			isLoading = true;
			currentScene = 1;
			showLevelScene = false;
			Application.LoadLevel("VillageBeasts");
		}
		if (GUI.Button (new Rect(groupWidth*0.22f, groupHeight *0.02f, groupWidth * 0.16f, groupHeight*0.45f), "", Scene2)) 
		{ 
			// Level n opens when scene > n-1; with scene = 3, buttons 1 to 3 load and 4 to 10 do
			// nothing.
			if(scene > 1)
			{
				audio.PlayOneShot(audio.clip);
				isLoading = true;
				currentScene = 2;
				showLevelScene = false;
				Application.LoadLevel("VillageBeasts");
			}
		}
		// Drawn after its button so the padlock sits on top, and its test is the exact opposite of
		// the unlock test above.
		if (scene <= 1) {
			GUI.DrawTexture (new Rect(groupWidth *0.23f,groupHeight * 0.3f,groupWidth * 0.04f,groupHeight *0.12f),lockButton);
		}
		if (GUI.Button (new Rect(groupWidth*0.42f, groupHeight *0.02f, groupWidth * 0.16f, groupHeight*0.45f), "", Scene3)) 
		{
			if(scene > 2)
			{
				audio.PlayOneShot(audio.clip);
				isLoading = true;
				currentScene = 3;
				showLevelScene = false;
				Application.LoadLevel("VillageBeasts");
			}
		}
		if (scene <= 2) {
			GUI.DrawTexture (new Rect(groupWidth *0.43f,groupHeight * 0.3f,groupWidth * 0.04f,groupHeight *0.12f),lockButton);
		}
		if (GUI.Button (new Rect(groupWidth*0.62f, groupHeight *0.02f, groupWidth * 0.16f, groupHeight*0.45f), "", Scene4)) 
		{
			if(scene > 3)
			{
				audio.PlayOneShot(audio.clip);
				isLoading = true;
				currentScene = 4;
				showLevelScene = false;
				Application.LoadLevel("VillageBeasts");
			}
		}
		if (scene <= 3) {
			GUI.DrawTexture (new Rect(groupWidth *0.63f,groupHeight * 0.3f,groupWidth * 0.04f,groupHeight *0.12f),lockButton);
		}

		if (GUI.Button (new Rect(groupWidth*0.82f, groupHeight *0.02f, groupWidth * 0.16f, groupHeight*0.45f), "", Scene5))
		{
			if(scene > 4)
			{
				audio.PlayOneShot(audio.clip);
				isLoading = true;
				currentScene = 5;
				showLevelScene = false;
				Application.LoadLevel("VillageBeasts");
			}
		}
		if (scene <= 4) {
			GUI.DrawTexture (new Rect(groupWidth *0.83f,groupHeight * 0.3f,groupWidth * 0.04f,groupHeight *0.12f),lockButton);
		}
		if (GUI.Button (new Rect(groupWidth*0.02f, groupHeight *0.56f, groupWidth * 0.16f, groupHeight*0.45f), "", Scene6)) 
		{
			if(scene > 5)
			{
				audio.PlayOneShot(audio.clip);
				isLoading = true;
				currentScene = 6;
				showLevelScene = false;
				Application.LoadLevel("VillageBeasts");
			}
		}
		if (scene <= 5) {
			GUI.DrawTexture (new Rect(groupWidth *0.03f,groupHeight * 0.84f,groupWidth * 0.04f,groupHeight *0.12f),lockButton);
		}

		if (GUI.Button (new Rect(groupWidth*0.22f, groupHeight *0.56f, groupWidth * 0.16f, groupHeight*0.45f), "", Scene7)) 
		{
			if(scene > 6)
			{
				audio.PlayOneShot(audio.clip);
				isLoading = true;
				currentScene = 7;
				showLevelScene = false;
				Application.LoadLevel("VillageBeasts");
			}
		}
		if (scene <= 6) {
			GUI.DrawTexture (new Rect(groupWidth *0.23f,groupHeight * 0.84f,groupWidth * 0.04f,groupHeight *0.12f),lockButton);
		}
		if (GUI.Button (new Rect(groupWidth*0.42f, groupHeight *0.56f, groupWidth * 0.16f, groupHeight*0.45f), "", Scene8)) 
		{
			if(scene > 7)
			{
				audio.PlayOneShot(audio.clip);
				isLoading = true;
				currentScene = 8;
				showLevelScene = false;
				Application.LoadLevel("VillageBeasts");
			}
		}
		if (scene <= 7) {
			GUI.DrawTexture (new Rect(groupWidth *0.43f,groupHeight * 0.84f,groupWidth * 0.04f,groupHeight *0.12f),lockButton);
		}
		if (GUI.Button (new Rect(groupWidth*0.62f, groupHeight *0.56f, groupWidth * 0.16f, groupHeight*0.45f), "", Scene9)) 
		{
			if(scene > 8)
			{
				audio.PlayOneShot(audio.clip);
				isLoading = true;
				currentScene = 9;
				showLevelScene = false;
				// This button loads build index 2, while the other nine buttons load the scene by
				// name.
				Application.LoadLevel(2);
			}
		}
		if (scene <= 8) {
			GUI.DrawTexture (new Rect(groupWidth *0.63f,groupHeight * 0.84f,groupWidth * 0.04f,groupHeight *0.12f),lockButton);
		}
		if (GUI.Button (new Rect(groupWidth*0.82f, groupHeight *0.56f, groupWidth * 0.16f, groupHeight*0.45f), "", Scene10)) 
		{
			if(scene > 9)
			{
				audio.PlayOneShot(audio.clip);
				isLoading = true;
				currentScene = 10;
				showLevelScene = false;
				Application.LoadLevel("VillageBeasts");
			}
		}
		if (scene <= 9) {
			GUI.DrawTexture (new Rect(groupWidth *0.83f,groupHeight * 0.84f,groupWidth * 0.04f,groupHeight *0.12f),lockButton);
		}
		GUI.EndGroup();
		// Drawn after EndGroup so the overlay fills the whole screen instead of being clipped to
		// the button area. It appears in the same OnGUI call as the click.
		if(isLoading == true)
			ShowLoading();
	}
	
	void ShowLoading()
	{
		GUI.DrawTexture(new Rect(0,0,w,h),LoadingTex);
		// Fixed 76-pixel font; the label box is 30% of screen width wide and 10% of screen width
		// tall, so on 960 wide it is 288x96, centred.
		MainGUI.fontSize = 76;
		MainGUI.normal.textColor = Color.white;
		GUI.Label (new Rect(0.5f *w - 0.3f *w * 0.5f, 0.5f * h - 0.1f * w * 0.5f, 0.3f * w, 0.1f * w ),"Loading...",MainGUI);
	}
}
