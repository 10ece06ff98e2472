using UnityEngine;

public class GameManager : MonoBehaviour
{
	/// <summary>
	/// Whole seconds since startup at which the current level began; SceneManager sets it.
	/// </summary>
	public static int LevelStartTime;
}
