using UnityEngine;

/// <summary>
/// Sits on a level select button: the scene that the button starts, set in the scene.
/// </summary>
public class PlayLevel : MonoBehaviour
{
    [SerializeField] private string levelName;

    public string GetLevelName()
    {
        return levelName;
    }
}
