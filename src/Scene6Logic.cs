using UnityEngine;

/// <summary>
/// Level 6's logic component, which SceneManager enables when level 6 is chosen.
/// </summary>
public class Scene6Logic : MonoBehaviour
{
}
