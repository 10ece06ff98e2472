using UnityEngine;

public class FPSInputController : MonoBehaviour
{
	/// <summary>
	/// Whether the player is attacking; SceneManager clears it when a level starts.
	/// </summary>
	public static bool attack;
}
