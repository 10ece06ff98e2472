using UnityEngine;

/// <summary>
/// Level 4's logic component, which SceneManager enables when level 4 is chosen.
/// </summary>
public class Scene4Logic : MonoBehaviour
{
}
