using UnityEngine;

/// <summary>
/// Level 2's logic component, which SceneManager enables when level 2 is chosen.
/// </summary>
public class Scene2Logic : MonoBehaviour
{
}
