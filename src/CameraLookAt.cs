using UnityEngine;

/// <summary>
/// Turns the camera toward the player every frame, with world up kept as up.
/// </summary>
public class CameraLookAt : MonoBehaviour
{
   [SerializeField] Transform camera;
   [SerializeField] Transform player;

    // Update is called once per frame
    void Update()
    {
        camera.LookAt(player, Vector3.up);
    }
}
