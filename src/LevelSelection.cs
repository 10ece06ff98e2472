/*
 * Shows a full-screen grid of ten level buttons. A press stores the chosen number through
 * levelSelected and loads the dinosours scene, whose GUIGameScene reads it in Start.
 */
using UnityEngine;

/// <summary>
/// Level picker that writes the chosen level and loads the game scene.
/// </summary>
public class LevelSelection : MonoBehaviour {
	/// <summary>
	/// Screen size cached in Start for the button layout.
	/// </summary>
	int w,h;
	/// <summary>
	/// Stored in MainMenuHandler.levelSelected, which the game scene reads for targets and
	/// briefings.
	/// </summary>
	public static int levelSelected { get { return MainMenuHandler.levelSelected; } set { MainMenuHandler.levelSelected = value; } }
	private GUIStyle Dialog;

	// Use this for initialization
	void Start () {
		w = Screen.width;
		h = Screen.height;
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnGUI() {
		
		GUI.Box(new Rect (0*w, 0*h, 1*w, 1*h),string.Empty);

		// Buttons fill 0.2 by 0.2 screen cells in four columns, from x 0.1 to 0.7, on rows at y
		// 0.1, 0.3 and 0.5, so Level9 and Level10 start a third row.
		if (GUI.Button (new Rect (0.1f * w, 0.1f * h, 0.2f * w, 0.2f * h), "Level1")) {
			// The level must be written before LoadLevel, since the loaded scene reads it when it
			// starts.
			levelSelected=1;
			Application.LoadLevel("dinosours");
		}
		if (GUI.Button (new Rect (0.3f * w, 0.1f * h, 0.2f * w, 0.2f * h), "Level2")) {
			levelSelected=2;
			Application.LoadLevel("dinosours");
		}
		if (GUI.Button (new Rect (0.5f * w, 0.1f * h, 0.2f * w, 0.2f * h), "Level3")) {
			levelSelected=3;
			Application.LoadLevel("dinosours");
		}
		if (GUI.Button (new Rect (0.7f * w, 0.1f * h, 0.2f * w, 0.2f * h), "Level4")) {
			levelSelected=4;
			Application.LoadLevel("dinosours");
		}
		if (GUI.Button (new Rect (0.1f * w, 0.3f * h, 0.2f * w, 0.2f * h), "Level5")) {
			levelSelected=5;
			Application.LoadLevel("dinosours");
		}
		if (GUI.Button (new Rect (0.3f * w, 0.3f * h, 0.2f * w, 0.2f * h), "Level6")) {
			levelSelected=6;
			Application.LoadLevel("dinosours");
		}
		if (GUI.Button (new Rect (0.5f * w, 0.3f * h, 0.2f * w, 0.2f * h), "Level7")) {
			levelSelected=7;
			Application.LoadLevel("dinosours");
		}
		if (GUI.Button (new Rect (0.7f * w, 0.3f * h, 0.2f * w, 0.2f * h), "Level8")) {
			levelSelected=8;
			Application.LoadLevel("dinosours");
		}
		if (GUI.Button (new Rect (0.1f * w, 0.5f * h, 0.2f * w, 0.2f * h), "Level9")) {
			levelSelected=9;
			Application.LoadLevel("dinosours");
		}
		if (GUI.Button (new Rect (0.3f * w, 0.5f * h, 0.2f * w, 0.2f * h), "Level10")) {
			levelSelected = 10;
			Application.LoadLevel("dinosours");
		}
	}
}
