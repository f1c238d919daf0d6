using UnityEngine;

/// <summary>
/// A bridge counts as activated while its ScaleObject is at neededSize (SmallHouse asks all three).
/// </summary>
public class Bridges : MonoBehaviour
{
    [SerializeField] private int neededSize;
    private bool activated;

    // Update is called once per frame
    void Update()
    {
        activated = gameObject.GetComponent<ScaleObject>().GetSize() == neededSize;
    }

    public bool GetActivated()
    {
        return activated;
    }
}
