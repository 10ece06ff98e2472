using UnityEngine;

/// <summary>
/// Level 5's logic component, which SceneManager enables when level 5 is chosen.
/// </summary>
public class Scene5Logic : MonoBehaviour
{
}
