using UnityEngine;

/// <summary>
/// The main menu's script. It holds the chosen level, which every picker writes and the game
/// scene reads, and shows the level dialog when the main menu loads.
/// </summary>
public class MainMenuHandler : MonoBehaviour
{
	public static bool isSound = true;
	public static int levelSelected = 1;

	void Start()
	{
		LevelScene.showLevelScene = true;
	}
}
