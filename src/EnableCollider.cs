/*
 * Enables the collider once the serialized delay, counted down each frame, reaches zero.
 */
using UnityEngine;

public class EnableCollider : MonoBehaviour
{
    [SerializeField] float timer;

    private void Update() {
        timer -= Time.deltaTime;

        if (timer <= 0) {
            gameObject.GetComponent<Collider>().enabled = true;

        }
    }
}
