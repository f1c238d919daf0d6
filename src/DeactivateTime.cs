/*
 * Shows the time object once the time machine reaches requiredTime. When the time changes away, it
 * hides the object after a 0.5 second delay, counted down in physics steps.
 */
using UnityEngine;

public class DeactivateTime : MonoBehaviour
{
    [SerializeField]
    GameObject timeMachine;
    
    [SerializeField]
    GameObject time;

    [SerializeField]
    private int requiredTime;

    float timer;

    bool active;
    bool disabling;

    void FixedUpdate()
    {
        if (timeMachine.GetComponent<TimeMachine>().GetTime() == requiredTime && !active)
        {
            time.SetActive(true);
            active = true;
        }
        else if(timeMachine.GetComponent<TimeMachine>().GetTime() != requiredTime && active)
        {
            timer = 0.5f;
            disabling = true;
            active = false;
        }

        // The delay is only applied if the time is still not requiredTime once the countdown
        // finishes. For example, 0.5 at 0.02 seconds per step takes about 25 steps.
        if(timeMachine.GetComponent<TimeMachine>().GetTime() != requiredTime && disabling && timer <= 0)
        {
            time.SetActive(false);
            disabling = false;
        }

        if(timer >= 0)
        {
            timer -= Time.deltaTime;
        }
    }
}
