/*
 * Finds the object tagged MainCamera once in Start and turns this object to face it every frame,
 * with world up as up.
 */
using UnityEngine;

public class LookAtCamera : MonoBehaviour
{
    Transform camera;
    GameObject cameraObj;

    void Start()
    {
		cameraObj = GameObject.FindGameObjectWithTag("MainCamera");
		camera = cameraObj.transform;
    }

    // Update is called once per frame
    void Update()
    {
        this.gameObject.transform.LookAt(camera, Vector3.up);
    }
}
