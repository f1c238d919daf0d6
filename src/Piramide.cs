/*
 * Checks three totems on every physics step for the sizes 0, 2 and 1. When all three match, this
 * object tweens its local Z to 1 and turns the lights on; otherwise it tweens back to 0 and turns
 * the lights off. A new one-second tween starts on each step.
 */
using UnityEngine;
using DG.Tweening;

public class Piramide : MonoBehaviour
{
    [SerializeField] GameObject totem1;
    [SerializeField] GameObject totem2;
    [SerializeField] GameObject totem3;
    [SerializeField] GameObject completeLights;

    void FixedUpdate()
    {
        if (totem1.GetComponent<ScaleObject>().GetSize() == 0 &&
            totem2.GetComponent<ScaleObject>().GetSize() == 2 &&
            totem3.GetComponent<ScaleObject>().GetSize() == 1)
        {
            gameObject.transform.DOLocalMoveZ(1, 1);
            completeLights.SetActive(true);
        }
        else
        {
            gameObject.transform.DOLocalMoveZ(0, 1);
            completeLights.SetActive(false);
        }
    }
}
