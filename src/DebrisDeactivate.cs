/*
 * Deactivates its own object once five seconds of FixedUpdate time have been counted down.
 */
using UnityEngine;

public class DebrisDeactivate : MonoBehaviour
{
    float timer = 5f;
    private void FixedUpdate()
    {
        if (timer >= 0)
        {
            timer -= Time.deltaTime;
        }

        if (timer <= 0)
        {
            gameObject.SetActive(false);
        }
    }
}
