using UnityEngine;

public class InstantiateObject : MonoBehaviour
{
    [SerializeField]
    GameObject gObject;
    // Start is called before the first frame update
    void Start()
    {
        // Spawns one copy at this object's pose when the scene starts.
        Instantiate(gObject, transform.position, transform.rotation);
    }
}
