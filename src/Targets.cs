/*
 * Counts this target as satisfied for a parent ActivateOtherObject. While an object named exactly
 * objectName stays in or enters the trigger at requiredSize, it calls CounterPlus and shows
 * completeSign. When that object's size moves away or it leaves, it calls CounterMin and hides the
 * sign. didMin and didPlus form a two-state latch, so each transition calls the counter once. With
 * destroyObject set, a matching object entering at the right size is destroyed and the target
 * stays counted.
 */
using UnityEngine;

public class Targets : MonoBehaviour
{
    [Header("Basic Parameters")]
    [SerializeField]
    private GameObject parent;
    [SerializeField]
    private int requiredSize;
    [SerializeField]
    private string objectName;

    [SerializeField]
    private GameObject completeSign;

    /// <summary>
    /// didMin starts true, meaning not yet counted, so the first matching size triggers
    /// CounterPlus.
    /// </summary>
    private bool didMin = true;
    private bool didPlus;

    [Header("Special Parameters")]
    [SerializeField]
    private bool destroyObject;
    /// <summary>
    /// Set once an object has been destroyed here, so the destroy path runs at most once.
    /// </summary>
    private bool oneTimeUse;

    void OnTriggerStay(Collider col)
    {
        if (col.gameObject.name == objectName)
        {
            // Checked on every physics step while the object overlaps; the latch guards stop
            // repeated CounterPlus calls on later steps.
            if (col.gameObject.GetComponent<ScaleObject>().GetSize() == requiredSize && didMin && !didPlus)
            {
                parent.GetComponent<ActivateOtherObject>().CounterPlus();
                if (completeSign)
                {
                    completeSign.SetActive(true);
                }
                didPlus = true;
                didMin = false;
            }
            else if(col.gameObject.GetComponent<ScaleObject>().GetSize() == requiredSize && didMin && !didPlus && destroyObject && !oneTimeUse)
            {
                Destroy(col.gameObject);
                if (completeSign)
                    completeSign.SetActive(true);
                parent.GetComponent<ActivateOtherObject>().CounterPlus();
                didPlus = true;
                didMin = false;
                oneTimeUse = true;
            }
            else if(col.gameObject.name == objectName && col.gameObject.GetComponent<ScaleObject>().GetSize() < requiredSize && !didMin)
            {
                // The size moved away from requiredSize while the object is still inside: undo the
                // count once and rearm for a later match.
                parent.GetComponent<ActivateOtherObject>().CounterMin();
                if (completeSign)
                    completeSign.SetActive(false);
                didPlus = false;
                didMin = true;
            }
            else if(col.gameObject.name == objectName && col.gameObject.GetComponent<ScaleObject>().GetSize() > requiredSize && !didMin)
            {
                parent.GetComponent<ActivateOtherObject>().CounterMin();
                if (completeSign)
                    completeSign.SetActive(false);
                didPlus = false;
                didMin = true;
            }
        }
    }

    void OnTriggerEnter(Collider col)
    {
        // Counts a matching object on first contact and destroys it; oneTimeUse then blocks this
        // path for good.
        if(col.gameObject.name == objectName && col.gameObject.GetComponent<ScaleObject>().GetSize() == requiredSize
            && didMin && !didPlus && destroyObject && !oneTimeUse)
        {
            Destroy(col.gameObject);
            if (completeSign)
                completeSign.SetActive(true);
            parent.GetComponent<ActivateOtherObject>().CounterPlus();
            didPlus = true;
            didMin = false;
            oneTimeUse = true;
        }
    }

    void OnTriggerExit(Collider col)
    {
        // The exit tests depend on requiredSize. With requiredSize 1, an object leaving at size 2
        // or 0 is uncounted, and the last branch catches one leaving at the required size. So any
        // counted object that leaves with size 0, 1 or 2 is uncounted.
        if (col.gameObject.name == objectName && requiredSize == 2 && col.gameObject.GetComponent<ScaleObject>().GetSize() < 2
            && !didMin)
        {
            parent.GetComponent<ActivateOtherObject>().CounterMin();
            if (completeSign)
                completeSign.SetActive(false);
            didPlus = false;
            didMin = true;
        }
        else if (col.gameObject.name == objectName && requiredSize == 1 && col.gameObject.GetComponent<ScaleObject>().GetSize() == 2
            && !didMin)
        {
            parent.GetComponent<ActivateOtherObject>().CounterMin();
            if (completeSign)
                completeSign.SetActive(false);
            didPlus = false;
            didMin = true;
        }
        else if (col.gameObject.name == objectName && requiredSize == 1 && col.gameObject.GetComponent<ScaleObject>().GetSize() == 0
            && !didMin)
        {
            parent.GetComponent<ActivateOtherObject>().CounterMin();
            if (completeSign)
                completeSign.SetActive(false);
            didPlus = false;
            didMin = true;
        }
        else if (col.gameObject.name == objectName && requiredSize == 0 && col.gameObject.GetComponent<ScaleObject>().GetSize() > 0
            && !didMin)
        {
            parent.GetComponent<ActivateOtherObject>().CounterMin();
            if (completeSign)
                completeSign.SetActive(false);
            didPlus = false;
            didMin = true;
        }
        else if(col.gameObject.name == objectName && col.gameObject.GetComponent<ScaleObject>().GetSize() == requiredSize
            && !didMin)
        {
            parent.GetComponent<ActivateOtherObject>().CounterMin();
            if (completeSign)
                completeSign.SetActive(false);
            didPlus = false;
            didMin = true;
        }
    }
}
