/*
 * Shows the listed objects only while the time machine's time equals requiredTime, and hides them
 * once the time changes away. The stop flag turns each match or mismatch into a single change of
 * the active flag.
 */
using System.Collections.Generic;
using UnityEngine;

public class DeactivateParts : MonoBehaviour
{
    [SerializeField]
    private List<GameObject> objects;

    [SerializeField]
    private GameObject timeMachine;

    [SerializeField]
    private int requiredTime;

    /// <summary>
    /// Starts true, so the objects keep their scene state until the first activation. From then on,
    /// every step where active is false hides them all.
    /// </summary>
    bool deactivated = true;

    bool active;
    bool stop;

    void FixedUpdate()
    {
        if (active)
        {
            foreach (GameObject obj in objects)
            {
                obj.SetActive(true);
            }

            deactivated = false;
        }
        else if(!active && !deactivated)
        {
            foreach (GameObject obj in objects)
            {
                obj.SetActive(false);
            }
        }

        if(timeMachine.GetComponent<TimeMachine>().GetTime() == requiredTime && !stop)
        {
            active = true;
            stop = true;
        }

        if(timeMachine.GetComponent<TimeMachine>().GetTime() != requiredTime && stop)
        {
            active = false;
            stop = false;
        }
    }

    /// <summary>
    /// Objects added here follow the same show and hide rule from the next physics step.
    /// LockInColumn uses this to add its column.
    /// </summary>
    public void AddToArray(GameObject newObject)
    {
        objects.Add(newObject);
    }
}
