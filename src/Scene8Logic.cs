using UnityEngine;

/// <summary>
/// Level 8's logic component, which SceneManager enables when level 8 is chosen.
/// </summary>
public class Scene8Logic : MonoBehaviour
{
}
