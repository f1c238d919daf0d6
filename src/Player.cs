using UnityEngine;

/// <summary>
/// Empty behaviour, possibly used as a marker component.
/// </summary>
public class Player : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
