/*
 * Tweens the submarine toward movePos each frame until it enters movePos's collider, then stops
 * tweening and enables its ObjectFloating component.
 */
using UnityEngine;
using DG.Tweening;

public class SubmarineUnderwater : MonoBehaviour
{
    [SerializeField] GameObject movePos;
    [SerializeField] float tweenTime;
    bool activated = false;
    // Update is called once per frame
    void Update()
    {
        if (activated == false)
        {
            // A new DOMove starts each frame, so the target position is read again while moving.
            transform.DOMove(movePos.transform.position, tweenTime);
        }
    }

    private void OnTriggerEnter(Collider col)
    {
        if (col.gameObject == movePos)
        {
            activated = true;
            this.gameObject.GetComponent<ObjectFloating>().enabled = true;
        }
    }
}
