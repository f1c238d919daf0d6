using UnityEngine;

/// <summary>
/// Has empty Start and Update and does nothing.
/// </summary>
public class ActivateLights : MonoBehaviour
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
