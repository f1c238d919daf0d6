/*
 * Turns this object to face the main camera every frame and destroys it destroyTime seconds (3 by
 * default) after Start.
 */
using UnityEngine;

public class DestroyThisObject : MonoBehaviour
{
    [SerializeField] float destroyTime = 3f;
    Transform target;

    void Start()
    {
        target = GameObject.FindGameObjectWithTag("MainCamera").transform;
        Destroy(this.gameObject, destroyTime);
    }


    void Update()
    {
        transform.LookAt(target, Vector3.up);
    }
}
