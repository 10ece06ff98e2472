/*
 * Prepares a loaded game scene for the level chosen in LevelScene. It removes leftover ragdolls,
 * records the start time and clears the attack flag. It then disables every other script on this
 * object and enables just the SceneNLogic component for the current level, setting the static kill
 * target for that level. For levels 2 to 9 it raises the stored "SCENE" unlock value to the
 * current level when the stored value is not higher, and level 10 writes 10 outright; LevelScene
 * reads this value to lock or unlock its buttons.
 */
using UnityEngine;



public class SceneManager : MonoBehaviour
{
	/// <summary>
	/// Kill targets per level 1 to 10 are 4, 6, 9, 16, 20, 24, 25, 30, 35, 40. A level number
	/// outside 1 to 10 leaves the previous target and all scripts unchanged.
	/// </summary>
	public static int targetToBeKilled = 4;
	void Start()
	{
		changeScene();
	}
	public void changeScene()
	{
		ClearRagdolls ();
		// The cast truncates to whole seconds since the game started.
		GameManager.LevelStartTime = (int)Time.time;

		FPSInputController.attack = false;
		if (LevelScene.currentScene == 1) {
			// disableScripts must run before the logic component is enabled, or it would switch
			// that component off again.
			disableScripts();
			Scene1Logic sceneLogicScript = this.gameObject.GetComponent<Scene1Logic>();
			sceneLogicScript.enabled = true;
			targetToBeKilled = 4;	
		} else if (LevelScene.currentScene == 2) {
			disableScripts();
			Scene2Logic sceneLogicScript = this.gameObject.GetComponent<Scene2Logic>();
			sceneLogicScript.enabled = true;

			// GetInt without a default gives 0 for a missing key, so a first visit always writes
			// the level. Level 1 never writes, so the stored value stays absent until level 2 is
			// played.
			if(PlayerPrefs.GetInt("SCENE") <= 2)
			{
				PlayerPrefs.SetInt("SCENE",2);
			}
			PlayerPrefs.Save();
			targetToBeKilled = 6;
		}
		else if(LevelScene.currentScene == 3)
		{
			disableScripts();
			Scene3Logic sceneLogicScript = this.gameObject.GetComponent<Scene3Logic>();
			sceneLogicScript.enabled = true;
			
			if(PlayerPrefs.GetInt("SCENE") <= 3)
			{
				PlayerPrefs.SetInt("SCENE",3);
			}
			PlayerPrefs.Save();
			targetToBeKilled = 9;
		}
		else if(LevelScene.currentScene == 4)
		{
			disableScripts();
			Scene4Logic sceneLogicScript = this.gameObject.GetComponent<Scene4Logic>();
			sceneLogicScript.enabled = true;
			
			if(PlayerPrefs.GetInt("SCENE") <= 4)
			{
				PlayerPrefs.SetInt("SCENE",4);
			}
			PlayerPrefs.Save();
			targetToBeKilled = 16;
		}
		else if(LevelScene.currentScene == 5)
		{
			disableScripts();
			Scene5Logic sceneLogicScript = this.gameObject.GetComponent<Scene5Logic>();
			sceneLogicScript.enabled = true;
			
			if(PlayerPrefs.GetInt("SCENE") <= 5)
			{
				PlayerPrefs.SetInt("SCENE",5);
			}
			PlayerPrefs.Save();
			targetToBeKilled = 20;
		}
		else if(LevelScene.currentScene == 6)
		{
			disableScripts();
			Scene6Logic sceneLogicScript = this.gameObject.GetComponent<Scene6Logic>();
			sceneLogicScript.enabled = true;
			
			if(PlayerPrefs.GetInt("SCENE") <= 6)
			{
				PlayerPrefs.SetInt("SCENE",6);
			}
			PlayerPrefs.Save();
			targetToBeKilled = 24;
		}
		else if(LevelScene.currentScene == 7)
		{
			disableScripts();
			Scene7Logic sceneLogicScript = this.gameObject.GetComponent<Scene7Logic>();
			sceneLogicScript.enabled = true;
			
			if(PlayerPrefs.GetInt("SCENE") <= 7)
			{
				PlayerPrefs.SetInt("SCENE",7);
			}
			PlayerPrefs.Save();
			targetToBeKilled = 25;
		}
		else if(LevelScene.currentScene == 8)
		{
			disableScripts();
			Scene8Logic sceneLogicScript = this.gameObject.GetComponent<Scene8Logic>();
			sceneLogicScript.enabled = true;
			
			if(PlayerPrefs.GetInt("SCENE") <= 8)
			{
				PlayerPrefs.SetInt("SCENE",8);
			}
			PlayerPrefs.Save();
			targetToBeKilled = 30;
		}
		else if(LevelScene.currentScene == 9)
		{
			disableScripts();
			Scene9Logic sceneLogicScript = this.gameObject.GetComponent<Scene9Logic>();
			sceneLogicScript.enabled = true;
			
			if(PlayerPrefs.GetInt("SCENE") <= 9)
			{
				PlayerPrefs.SetInt("SCENE",9);
			}
			PlayerPrefs.Save();
			targetToBeKilled = 35;
		}
		else if(LevelScene.currentScene == 10)
		{
			disableScripts();
			Scene10Logic sceneLogicScript = this.gameObject.GetComponent<Scene10Logic>();
			sceneLogicScript.enabled = true;
			
			PlayerPrefs.SetInt("SCENE",10);
			PlayerPrefs.Save();
			targetToBeKilled = 40;
		}
	}
	void ClearRagdolls ()
	{
		// Destroy removes each object at the end of the current frame, not immediately.
		GameObject[] ragdolls = GameObject.FindGameObjectsWithTag ("ragdol");
		foreach (GameObject ragdoll in ragdolls) {
			Destroy (ragdoll);
		}
	}
	void disableScripts()
	{
		MonoBehaviour[] scripts= this.gameObject.GetComponents<MonoBehaviour>();
		foreach(MonoBehaviour script in scripts)
		{
			// The check uses the exact type name, so every other MonoBehaviour on this object is
			// disabled, including a subclass of SceneManager.
			if(script.GetType().Name != "SceneManager")
				script.enabled = false;
		}
	} 
}
