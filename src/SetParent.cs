using UnityEngine;

/// <summary>
/// Only empty Unity message methods.
/// </summary>
public class SetParent : MonoBehaviour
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
