/*
 * Presses a button and moves a door according to the size of a weight resting on it. While a
 * collider tagged Weights stays in this trigger and its parent's ScaleObject is not held, the
 * parent is snapped to middlePoint. The button and door then tween to the small, medium or big
 * offsets for sizes 0, 1 and 2. When an object named Weights leaves, both tween back to fixed rest
 * positions.
 */
using UnityEngine;
using DG.Tweening;

public class WeightButton : MonoBehaviour
{
    [SerializeField] float tweenValueSmall;
    [SerializeField] float tweenValueMed;
    [SerializeField] float tweenValueBig;
    [SerializeField] float doorTweenSmall;
    [SerializeField] float doorTweenMed;
    [SerializeField] float doorTweenBig;
    [SerializeField] float tweenTime;
    [SerializeField] GameObject middlePoint;
    [SerializeField] GameObject door;
    void OnTriggerStay(Collider col)
    {
        //if a weight is placed over the button, depress the button
        if (col.gameObject.tag == "Weights" && col.gameObject.transform.parent.gameObject.GetComponent<ScaleObject>().GetSize() == 0 && col.gameObject.transform.parent.gameObject.GetComponent<ScaleObject>().isPickedUp() == false)
        {
            // Snapping on every stay frame keeps the weight centred on the button.
            col.gameObject.transform.parent.gameObject.transform.position = middlePoint.transform.position;
            // The button moves on local Z and the door on local Y, both over tweenTime.
            transform.DOLocalMoveZ(tweenValueSmall, tweenTime);
            door.transform.DOLocalMoveY(doorTweenSmall, tweenTime);
        }
        else if (col.gameObject.tag == "Weights" && col.gameObject.transform.parent.gameObject.GetComponent<ScaleObject>().GetSize() == 1 && col.gameObject.transform.parent.gameObject.GetComponent<ScaleObject>().isPickedUp() == false)
        {
            col.gameObject.transform.parent.gameObject.transform.position = middlePoint.transform.position;
            transform.DOLocalMoveZ(tweenValueMed, tweenTime);
            door.transform.DOLocalMoveY(doorTweenMed, tweenTime);
        }

        else if (col.gameObject.tag == "Weights" && col.gameObject.transform.parent.gameObject.GetComponent<ScaleObject>().GetSize() == 2 && col.gameObject.transform.parent.gameObject.GetComponent<ScaleObject>().isPickedUp() == false)
        {
            col.gameObject.transform.parent.gameObject.transform.position = middlePoint.transform.position;
            transform.DOLocalMoveZ(tweenValueBig, tweenTime);
            door.transform.DOLocalMoveY(doorTweenBig, tweenTime);
        }
    }

    //if weight leaves, go back up
    void OnTriggerExit(Collider col)
    {
        // This checks the name, while OnTriggerStay checks the tag, so the reset runs only for an
        // object named Weights.
        if (col.gameObject.name == "Weights")
        {
            // The rest values, 0.2 on Z for the button and 4.9 on Y for the door, are fixed here
            // rather than serialized.
            transform.DOLocalMoveZ(0.2f, tweenTime);
            door.transform.DOLocalMoveY(4.9f, tweenTime);
        }
    }
}
