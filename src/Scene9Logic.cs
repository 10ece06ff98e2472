using UnityEngine;

/// <summary>
/// Level 9's logic component, which SceneManager enables when level 9 is chosen.
/// </summary>
public class Scene9Logic : MonoBehaviour
{
}
