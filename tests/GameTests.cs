/*
 * These tests play the game through Program, as a person would. Each one loads a scene, runs a
 * frame so the scripts get Start and OnGUI, and then clicks screen points or waits. It then checks
 * the loaded scene's name, the lines GUI recorded, the visible GUITexture buttons, PlayerPrefs and
 * the scripts' static fields. Static state and in-memory PlayerPrefs carry over from test to test,
 * so each test sets the values it depends on before it loads a scene.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The scripts keep static state, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test loads a scene through the player and drives it with frames and clicks, as a person
/// would; kill counters are set as the game's dino scripts would raise them.
/// </summary>
public class GameTests
{
	/// <summary>
	/// Load swaps the scene objects at once, but Start and OnGUI run only inside a frame, so the
	/// extra Frame fills GUI.lines with the first screen.
	/// </summary>
	static void Start(string scene)
	{
		Program.Load(scene);
		Program.Frame();
	}

	/// <summary>
	/// A LoadLevel asked for during a frame is carried out at that frame's end, so right after a
	/// click this already names the scene the click led to.
	/// </summary>
	static string Scene()
	{
		return Program.buildList[Application.loadedLevel];
	}

	/// <summary>
	/// This is a prefix match, so a test may give only the kind and name, or also the start of the
	/// rect: "Label m2 (384, 160" ignores the width and height.
	/// </summary>
	static bool Shows(string drawn)
	{
		return GUI.lines.Any(line => line.StartsWith(drawn));
	}

	/// <summary>
	/// Clicks the middle of the GUITexture button of that name.
	/// </summary>
	static void Press(string name)
	{
		// Single throws unless exactly one visible button has that name. ScreenRect measures from
		// the top left, so the centre is x + width / 2 and y + height / 2.
		Rect rect = Program.ScreenRect(Program.Buttons().Single(button => button.gameObject.name == name));
		Program.Click(rect.x + rect.width / 2, rect.y + rect.height / 2);
	}

	/// <summary>
	/// Console.Out is put back in finally even when the action throws, so later tests still write
	/// to the real console.
	/// </summary>
	static string Output(Action action)
	{
		TextWriter console = Console.Out;
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		try
		{
			action();
		}
		finally
		{
			Console.SetOut(console);
		}
		return output.ToString();
	}

	/// <summary>
	/// Starts a level and clicks the briefing's OK, so the next frame shows the HUD.
	/// </summary>
	static void Play(int level)
	{
		MainMenuHandler.levelSelected = level;
		// VillageBeasts and dinosours build the same objects, so either name starts the level set
		// in levelSelected.
		Start("dinosours");
		Program.Click(480, 440);
		Program.Frame();
	}

	[Fact]
	public void LevelDialogLoadsAnOpenLevel()
	{
		PlayerPrefs.SetInt("SCENE", 2);
		Start("MainMenuDino");
		// Rects print rounded to whole pixels, which lets the test compare exact text.
		Assert.True(Shows("Button scene2 (320, 220, 91, 94)"));
		string output = Output(() => Program.Click(360, 260));
		Assert.Contains("play click", output);
		Assert.True(Shows("Label \"Loading...\""));
		Assert.Equal(2, MainMenuHandler.levelSelected);
		Assert.Equal("VillageBeasts", Scene());
	}

	[Fact]
	public void LockedLevelDoesNothingAndLevel9LoadsByBuildIndex()
	{
		PlayerPrefs.SetInt("SCENE", 9);
		MainMenuHandler.levelSelected = 1;
		Start("MainMenuDino");
		Assert.True(Shows("Texture lock (668, 391, 23, 25)"));
		Assert.False(Shows("Texture lock (554, 391, 23, 25)"));
		Program.Click(700, 380);
		Assert.Equal("MainMenuDino", Scene());
		Assert.Equal(1, MainMenuHandler.levelSelected);
		Program.Click(590, 380);
		// Build index 2 is VillageBeasts in Program.buildList.
		Assert.Equal(2, Application.loadedLevel);
		Assert.Equal(9, MainMenuHandler.levelSelected);
	}

	[Fact]
	public void LevelPickerLoadsTheChosenLevel()
	{
		Start("LevelSelection");
		Program.Click(500, 100);
		Assert.Equal("dinosours", Scene());
		Program.Frame();
		Assert.True(Shows("Label m3"));
	}

	[Fact]
	public void LevelStartEnablesOnlyTheChosenLevel()
	{
		PlayerPrefs.SetInt("SCENE", 1);
		MainMenuHandler.levelSelected = 4;
		Start("dinosours");
		GameObject levels = GameObject.sceneObjects.Single(o => o.name == "Levels");
		Assert.Equal(new[] { "SceneManager", "Scene4Logic" }, levels.GetComponents<MonoBehaviour>().Where(script => script.enabled).Select(script => script.GetType().Name));
		Assert.Equal(16, SceneManager.targetToBeKilled);
		Assert.Equal(4, PlayerPrefs.GetInt("SCENE"));
	}

	[Fact]
	public void LevelStartNeverLowersProgressAndClearsRagdolls()
	{
		PlayerPrefs.SetInt("SCENE", 5);
		MainMenuHandler.levelSelected = 3;
		FPSInputController.attack = true;
		Program.Load("dinosours");
		// The ragdoll is made after Load, because Load clears sceneObjects. It is made before the
		// frame so that it is in the scene when the scripts' Start runs.
		GameObject ragdoll = new GameObject("body") { tag = "ragdol" };
		Program.Frame();
		Assert.Equal(5, PlayerPrefs.GetInt("SCENE"));
		Assert.DoesNotContain(ragdoll, GameObject.sceneObjects);
		Assert.False(FPSInputController.attack);
		// LevelStartTime holds whole seconds, so the test compares it with Time.time truncated to
		// an int.
		Assert.Equal((int)Time.time, GameManager.LevelStartTime);
	}

	[Fact]
	public void BriefingShowsTheMissionAndOkOpensTheHud()
	{
		MainMenuHandler.levelSelected = 2;
		Start("dinosours");
		Assert.True(Shows("Label \"Kill Two Dinos To Clear Level\""));
		Assert.True(Shows("Label m2 (384, 160"));
		Program.Click(480, 440);
		Program.Frame();
		Assert.True(Shows("Button fire_button"));
		Assert.True(Shows("Button pause"));
		Assert.True(Shows("Label m2 (10, 32"));
	}

	[Fact]
	public void CompletingALevelSavesItAndNextPlaysTheNextOne()
	{
		PlayerPrefs.SetInt("SCENE", 1);
		PlayerPrefs.SetInt("LEVEL", 0);
		Play(1);
		Assert.Equal(GUIGameScene.MenuOptions.hud, GUIGameScene.menu);
		GUIGameScene.killCount = 1;
		// Wait(2.2) runs Math.Round(2.2 × 30) = 66 frames, each adding 1/30 s times timeScale to
		// Time.time.
		Program.Wait(2.2f);
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(1, PlayerPrefs.GetInt("LEVEL"));
		Press("NextBtn");
		Program.Frame();
		Assert.True(Shows("Label m2"));
		Assert.Equal(2, PlayerPrefs.GetInt("SCENE"));
		Start("MainMenuDino");
		Program.Click(360, 260);
		Assert.Equal(2, MainMenuHandler.levelSelected);
		Assert.Equal("VillageBeasts", Scene());
	}

	[Fact]
	public void DestroyingTooManyEndsTheGameAndBigDinoLevelsNeedTheirKills()
	{
		Play(5);
		GUIGameScene.destroyedDinos = 2;
		Program.Frame();
		Assert.Equal(GUIGameScene.MenuOptions.hud, GUIGameScene.menu);
		GUIGameScene.destroyedDinos = 3;
		Program.Frame();
		Assert.Equal(GUIGameScene.MenuOptions.gameover, GUIGameScene.menu);

		Play(7);
		GUIGameScene.killCount = 3;
		GUIGameScene.BigDinoKillCount = 1;
		Program.Frame();
		Assert.Equal(GUIGameScene.MenuOptions.hud, GUIGameScene.menu);
		GUIGameScene.BigDinoKillCount = 2;
		Program.Frame();
		Assert.Equal(GUIGameScene.MenuOptions.levelComplete, GUIGameScene.menu);
	}

	[Fact]
	public void CompleteMenuWaitsTwoSecondsAndRestartReplaysTheLevel()
	{
		Play(8);
		GUIGameScene.killCount = 6;
		GUIGameScene.BigDinoKillCount = 2;
		// Wait(1.9) runs 57 frames, which is just under two game seconds. The 6 frames of
		// Wait(0.2) and one more frame then pass the two-second mark.
		Program.Wait(1.9f);
		Assert.Equal(1, Time.timeScale);
		Assert.Empty(Program.Buttons());
		Program.Wait(0.2f);
		Program.Frame();
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(1, MainMenuHandler.levelSelected);
		Press("RestartBtn");
		Program.Frame();
		Assert.Equal(8, MainMenuHandler.levelSelected);
		Assert.True(Shows("Label m8"));
	}

	[Fact]
	public void PausedMenuResumesAndGoesToTheMainMenu()
	{
		Play(1);
		// Wait(0.1) runs 3 frames, so the menu asked for by the click gets drawn before the test
		// reads the buttons.
		Program.Click(890, 80);
		Program.Wait(0.1f);
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(new[] { "resumeBtn", "RestartBtn", "MainMenuBtn" }, Program.Buttons().Select(button => button.gameObject.name));
		// Press runs a whole frame with the click, sending OnMouseDown and OnMouseUp to the
		// resumeBtn object before any Update.
		Press("resumeBtn");
		Assert.Equal(1, Time.timeScale);
		Assert.True(Shows("Button pause"));
		Program.Click(890, 80);
		Program.Wait(0.1f);
		Press("MainMenuBtn");
		Assert.True(Shows("Label \"Loading...\""));
		Assert.Equal("MainMenuDino", Scene());
		Program.Frame();
		Assert.True(Shows("Texture levelDialogBox"));
	}

	static ButtonController Button(ButtonController.ButtonActions action, string sceneNameOrURL, Rect scale)
	{
		// new GameObject adds itself to sceneObjects, so the next Frame runs this button's
		// scripts. The button shows in Program.Buttons only while its GUITexture is enabled on an
		// active object.
		ButtonController button = new GameObject(action.ToString()).AddComponent<ButtonController>();
		button.action = action;
		button.SceneNameOrURL = sceneNameOrURL;
		button.scale = scale;
		return button;
	}

	[Fact]
	public void PauseAndResumeButtonsShowWhileTimeRunsOrStops()
	{
		Start("LevelSelection");
		Time.timeScale = 1;
		// The expected y of 570 is 640 − 20 − 50, the flip ScreenRect does from a bottom-left y of
		// 20 and a height of 50.
		Button(ButtonController.ButtonActions.PauseGame, "", new Rect(10, 20, 100, 50));
		Button(ButtonController.ButtonActions.ResumeGame, "", new Rect(10, 20, 100, 50));
		Program.Frame();
		Assert.Equal("PauseGame (10, 570, 100, 50)", string.Join(";", Program.Buttons().Select(button => button.gameObject.name + " " + Program.ScreenRect(button))));
		// (50, 600) lies inside the rect (10, 570, 100, 50), so this click reaches whichever of
		// the two buttons is visible.
		Program.Click(50, 600);
		Assert.Equal(0, Time.timeScale);
		Assert.Equal("ResumeGame", Program.Buttons().Single().gameObject.name);
		Program.Click(50, 600);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void ButtonScalesByHeightCentresOnWideScreensGrowsOnHoverAndActsOnRelease()
	{
		Start("LevelSelection");
		// The screen size is static, so the finally block puts back 960 × 640 for the tests that
		// run after this one.
		Screen.width = 1280;
		Screen.height = 720;
		try
		{
			ButtonController site = Button(ButtonController.ButtonActions.OpenURL, "http://localhost/", new Rect(100, 0, 64, 64));
			ButtonController levels = Button(ButtonController.ButtonActions.LoadScene, "dinosours", new Rect(0, 0, 64, 64));
			levels.SetUseHoverImage(true);
			levels.hoverTexture = new Texture2D { name = "hover" };
			Program.Frame();
			Assert.Equal("(213, 648, 72, 72)", Program.ScreenRect(site.guiTexture).ToString());
			site.gameObject.SendMessage("OnMouseEnter");
			levels.gameObject.SendMessage("OnMouseEnter");
			Program.Frame();
			Assert.Equal("(209, 644, 79, 79)", Program.ScreenRect(site.guiTexture).ToString());
			Assert.Equal("hover", levels.guiTexture.texture.name);
			// OnMouseDown prints nothing; the action happens only on OnMouseUp.
			Assert.Equal("", Output(() => site.gameObject.SendMessage("OnMouseDown")));
			Assert.Equal("open URL http://localhost/\n", Output(() => site.gameObject.SendMessage("OnMouseUp")));
			levels.gameObject.SendMessage("OnMouseDown");
			Assert.Equal("LevelSelection", Scene());
			levels.gameObject.SendMessage("OnMouseUp");
			// The scene changes only at the end of a frame, so Scene still reads LevelSelection
			// until this Frame runs.
			Program.Frame();
			Assert.Equal("dinosours", Scene());
		}
		finally
		{
			Screen.width = 960;
			Screen.height = 640;
		}
	}

	[Fact]
	public void RunStatsResetOnlyThePerRunCounters()
	{
		AppLevelData stats = AppLevelData.Instance;
		// Instance hands back the same object on every read, so the stats set here are the ones
		// checked after ResetData.
		Assert.Same(stats, AppLevelData.Instance);
		stats.IncreaseKilled();
		stats.IncreaseHeadShots();
		stats.AddScore(50);
		stats.AddCoins(5);
		stats.SetTarget(20);
		stats.SetTimeDuration(90);
		stats.SetPlayerPos(new Vector3(1, 2, 3));
		stats.OverAllTopScore = 500;
		stats.ResetData();
		// ResetData zeroes only the per-run counters. Target, duration, top score and player
		// position keep their values.
		Assert.Equal(new[] { 0, 0, 0, 0, 0 }, new[] { stats.Killed, stats.HeadShots, stats.Accuracy, stats.score, stats.coins });
		Assert.Equal(new[] { 20, 90, 500 }, new[] { stats.target, stats.timeDuration, stats.OverAllTopScore });
		Assert.Equal(3, stats.PlayerPos.z);
	}
}
