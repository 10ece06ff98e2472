using UnityEngine;

/// <summary>
/// Level 3's logic component, which SceneManager enables when level 3 is chosen.
/// </summary>
public class Scene3Logic : MonoBehaviour
{
}
