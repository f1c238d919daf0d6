/*
 * When goalObject itself enters this trigger, its ScaleObject is turned off and a flag is set.
 * From then on, each physics step hides the goal, disables scaleObject's ScaleObject and sets its
 * Animator's collided bool.
 */
using UnityEngine;
using DG.Tweening;

public class GoalCollide : MonoBehaviour
{
    [SerializeField]
    GameObject goalObject, scaleObject;
    bool collided;

    void FixedUpdate()
    {
        // Nothing here clears collided, so these steps repeat on every FixedUpdate.
        if (collided)
        {
            goalObject.SetActive(false);
            scaleObject.GetComponent<ScaleObject>().enabled = false;

            Animator scaleObjectAnim = scaleObject.GetComponent<Animator>();

            scaleObjectAnim.SetBool("collided", true);
        }
    }

    private void OnTriggerEnter(Collider col)
    {
        if (col.gameObject == goalObject)
        {
            goalObject.GetComponent<Transform>().SetParent(col.gameObject.transform);
            goalObject.GetComponent<ScaleObject>().enabled = false;
            collided = true;
        }
    }

}
