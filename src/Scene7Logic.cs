using UnityEngine;

/// <summary>
/// Level 7's logic component, which SceneManager enables when level 7 is chosen.
/// </summary>
public class Scene7Logic : MonoBehaviour
{
}
