/*
 * A slot that sets the time machine's time while the conduit, at the required size, sits inside
 * it. On a match it makes the conduit kinematic and snaps it to the slot. It marks the conduit as
 * inside and activated, calls SetTime(time), then calls SetActivatedFalse so the TimeMachine
 * applies the new time on its next FixedUpdate. If the conduit is resized while inside, or leaves
 * the trigger, the time goes back to 0 and the machine is re-armed in the same way. The activated
 * flag makes each transition run once.
 */
using UnityEngine;

public class ConduitSlots : MonoBehaviour
{
    [SerializeField]
    private GameObject conduit;

    [SerializeField]
    private int requiredSize;

    [SerializeField]
    private int time;

    [SerializeField]
    private GameObject timeMachine;

    AudioSource source;
    [SerializeField]
    AudioClip correctSound;
    [SerializeField]
    AudioClip OpenSound;

    bool activated;
    // Start is called before the first frame update
    void Start()
    {
        source = gameObject.GetComponent<AudioSource>();
    }

    private void OnTriggerStay(Collider col)
    {
        // Matches on the collider's parent, so the conduit's collider must sit on a child of the
        // conduit object.
        if (col.gameObject.transform.parent != null && col.gameObject.transform.parent.gameObject == conduit)
        {
            if (conduit.GetComponent<ScaleObject>().GetSize() == requiredSize)
            {
                if (!activated)
                {
                    source.PlayOneShot(OpenSound, 0.3f);
                    conduit.GetComponent<Rigidbody>().isKinematic = true;
                    conduit.GetComponent<ScaleObject>().isInsideObject();
                    conduit.GetComponent<PickUpObject>().SetActivated();
                    conduit.transform.position = gameObject.transform.position;
                    // SetTime alone has no visible effect. The TimeMachine acts on its time only
                    // once SetActivatedFalse has cleared its flag, so the two calls must stay
                    // together in this order.
                    timeMachine.GetComponent<TimeMachine>().SetTime(time);
                    timeMachine.GetComponent<TimeMachine>().SetActivatedFalse();
                    activated = true;
                }
            }
            else if (conduit.GetComponent<ScaleObject>().GetSize() != requiredSize)
            {
                // Handles a conduit that is still inside the slot but has been scaled away from
                // the required size. The conduit is released back to physics and the time goes
                // back to 0.
                if (activated)
                {
                    timeMachine.GetComponent<TimeMachine>().SetTime(0);
                    conduit.GetComponent<Rigidbody>().isKinematic = false;
                    conduit.GetComponent<ScaleObject>().isNotInsideObject();
                    timeMachine.GetComponent<TimeMachine>().SetActivatedFalse();
                    activated = false;
                }
            }
        }
    }

    private void OnTriggerExit(Collider col)
    {
        if (col.gameObject.transform.parent != null && col.gameObject.transform.parent.gameObject == conduit)
        {
            if (activated)
            {
                timeMachine.GetComponent<TimeMachine>().SetTime(0);
                conduit.GetComponent<ScaleObject>().isNotInsideObject();
                timeMachine.GetComponent<TimeMachine>().SetActivatedFalse();
                activated = false;
            }
        }
    }
}
