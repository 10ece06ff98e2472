using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;

/// <summary>
/// The player: it plays Unity's part for the game's scripts. It builds each scene's objects as
/// the scene file would hold them, runs frames and passes typed clicks in.
/// </summary>
public class Program
{
	public static readonly string[] buildList = { "MainMenuDino", "LevelSelection", "VillageBeasts", "dinosours" };
	const float frameTime = 1f / 30f;
	const string commands = "commands: click X Y (screen pixels from the top left), wait SECONDS";

	static void Main(string[] args)
	{
		Load(args.Length > 0 ? args[0] : buildList[0]);
		Frame();
		Console.WriteLine(Show());
		Console.WriteLine(commands);
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			float x, y;
			if (words.Length == 3 && words[0] == "click" && Parse(words[1], out x) && Parse(words[2], out y))
				Click(x, y);
			else if (words.Length == 2 && words[0] == "wait" && Parse(words[1], out x))
				Wait(x);
			else
			{
				Console.WriteLine(commands);
				continue;
			}
			Console.WriteLine(Show());
		}
	}

	static bool Parse(string word, out float value)
	{
		return float.TryParse(word, NumberStyles.Float, CultureInfo.InvariantCulture, out value);
	}

	/// <summary>
	/// Replaces every object with those of the named scene.
	/// </summary>
	public static void Load(string scene)
	{
		Application.levels = buildList;
		Application.LoadLevel(scene);
		LoadAskedScene();
	}

	static void LoadAskedScene()
	{
		GameObject.sceneObjects.Clear();
		Application.loadedLevel = Application.levelToLoad;
		Application.levelToLoad = -1;
		string scene = buildList[Application.loadedLevel];
		if (scene == "MainMenuDino")
		{
			GameObject menu = new GameObject("MainMenu");
			menu.AddComponent<AudioSource>().clip = new AudioClip { name = "click" };
			menu.AddComponent<Animation>();
			menu.AddComponent<MainMenuHandler>();
			menu.AddComponent<LevelScene>();
		}
		else if (scene == "LevelSelection")
			new GameObject("LevelSelection").AddComponent<LevelSelection>();
		else
			BuildGameScene();
	}

	/// <summary>
	/// VillageBeasts and dinosours hold the same objects.
	/// </summary>
	static void BuildGameScene()
	{
		GameObject levels = new GameObject("Levels");
		levels.AddComponent<SceneManager>();
		levels.AddComponent<Scene1Logic>();
		levels.AddComponent<Scene2Logic>();
		levels.AddComponent<Scene3Logic>();
		levels.AddComponent<Scene4Logic>();
		levels.AddComponent<Scene5Logic>();
		levels.AddComponent<Scene6Logic>();
		levels.AddComponent<Scene7Logic>();
		levels.AddComponent<Scene8Logic>();
		levels.AddComponent<Scene9Logic>();
		levels.AddComponent<Scene10Logic>();
		GameObject gui = new GameObject("GUI");
		GUIGameScene scene = gui.AddComponent<GUIGameScene>();
		scene.player = new GameObject("Player");
		scene.PosCamera = new GameObject("PosCamera");
		scene.GamePausedMenu = Menu("GamePausedMenu", gui, "resumeBtn", "RestartBtn", "MainMenuBtn");
		scene.GameOverMenu = Menu("GameOverMenu", gui, "RestartBtn", "MainMenuBtn");
		scene.LevelCompleteMenu = Menu("LevelCompleteMenu", gui, "NextBtn", "RestartBtn", "MainMenuBtn");
	}

	/// <summary>
	/// An inactive menu with a button, top down, for each of the GUI object's methods named.
	/// </summary>
	static GameObject Menu(string name, GameObject gui, params string[] methods)
	{
		GameObject menu = new GameObject(name);
		menu.SetActive(false);
		for (int i = 0; i < methods.Length; i++)
		{
			GameObject item = new GameObject(methods[i]);
			item.transform.parent = menu.transform;
			ButtonController button = item.AddComponent<ButtonController>();
			button.guiTexture.texture = Resources.Load(methods[i]) as Texture;
			button.scale = new Rect(380, 360 - 90 * i, 200, 70);
			button.ClassReference = gui;
			button.SceneNameOrURL = methods[i];
			button.action = ButtonController.ButtonActions.CallFuntion;
			if (methods[i] == "resumeBtn")
			{
				button.action = ButtonController.ButtonActions.ResumeGame;
				button.doAdditionalWork = true;
			}
		}
		return menu;
	}

	/// <summary>
	/// One frame of 1/30 s. A click first sends OnMouseDown and OnMouseUp to the visible
	/// GUITexture under it, as Unity sends mouse events before Update. Then each enabled script on
	/// an active object gets Start once and Update; due Invokes run; OnGUI runs once, and once
	/// more carrying the click; last, a scene that was asked for replaces every object.
	/// </summary>
	public static void Frame(Vector2? click = null)
	{
		Time.time += frameTime * Time.timeScale;
		if (click.HasValue)
		{
			GUITexture pressed = Buttons().FirstOrDefault(button => ScreenRect(button).Contains(click.Value));
			if (pressed != null)
			{
				pressed.gameObject.SendMessage("OnMouseDown");
				pressed.gameObject.SendMessage("OnMouseUp");
			}
		}
		foreach (MonoBehaviour script in Scripts())
		{
			if (!script.started && script.enabled)
			{
				script.started = true;
				script.Call("Start");
			}
		}
		foreach (MonoBehaviour script in Scripts())
			script.Call("Update");
		foreach (MonoBehaviour script in Scripts())
		{
			List<KeyValuePair<string, float>> due = script.invokes.FindAll(pending => pending.Value <= Time.time);
			script.invokes.RemoveAll(pending => pending.Value <= Time.time);
			foreach (KeyValuePair<string, float> pending in due)
				script.Call(pending.Key);
		}
		GUIPass(null);
		if (click.HasValue)
			GUIPass(click);
		if (Application.levelToLoad >= 0)
			LoadAskedScene();
	}

	static void GUIPass(Vector2? click)
	{
		GUI.click = click;
		GUI.lines.Clear();
		foreach (MonoBehaviour script in Scripts())
			script.Call("OnGUI");
		GUI.click = null;
	}

	/// <summary>
	/// The enabled scripts on active objects.
	/// </summary>
	static MonoBehaviour[] Scripts()
	{
		return GameObject.sceneObjects.Where(o => o.activeInHierarchy).SelectMany(o => o.GetComponents<MonoBehaviour>()).Where(script => script.enabled).ToArray();
	}

	/// <summary>
	/// The GUITextures shown: enabled, on active objects.
	/// </summary>
	public static GUITexture[] Buttons()
	{
		return GameObject.sceneObjects.Where(o => o.activeInHierarchy).Select(o => o.GetComponent<GUITexture>()).Where(texture => texture != null && texture.enabled).ToArray();
	}

	/// <summary>
	/// A GUITexture's rect in click's coordinates: its position times the screen plus its
	/// pixelInset, turned from a bottom-left origin to a top-left one.
	/// </summary>
	public static Rect ScreenRect(GUITexture texture)
	{
		Rect inset = texture.pixelInset;
		Vector3 position = texture.transform.position;
		float bottom = position.y * Screen.height + inset.y;
		return new Rect(position.x * Screen.width + inset.x, Screen.height - bottom - inset.height, inset.width, inset.height);
	}

	public static void Click(float x, float y)
	{
		Frame(new Vector2(x, y));
	}

	public static void Wait(float seconds)
	{
		for (int frames = Math.Max(1, (int)Math.Round(seconds / frameTime)); frames > 0; frames--)
			Frame();
	}

	/// <summary>
	/// The scene, Time.timeScale and what the last frame showed: each GUI line and each GUITexture
	/// button with its rect.
	/// </summary>
	public static string Show()
	{
		string shown = "scene " + buildList[Application.loadedLevel] + ", timeScale " + Time.timeScale;
		foreach (string line in GUI.lines)
			shown += "\n" + line;
		foreach (GUITexture button in Buttons())
			shown += "\nGUITexture " + button.gameObject.name + " " + ScreenRect(button);
		return shown;
	}
}
