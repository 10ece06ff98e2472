using UnityEngine;

/// <summary>
/// Level 1's logic component, which SceneManager enables when level 1 is chosen.
/// </summary>
public class Scene1Logic : MonoBehaviour
{
}
