using UnityEngine;

/// <summary>
/// Level 10's logic component, which SceneManager enables when level 10 is chosen.
/// </summary>
public class Scene10Logic : MonoBehaviour
{
}
