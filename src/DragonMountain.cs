/*
 * Counts PlusAmount calls, and the first frame the count is exactly 1, tweens its local Z to
 * -1.171 over 2 seconds, once.
 */
using UnityEngine;
using DG.Tweening;

public class DragonMountain : MonoBehaviour
{
    private int neededAmount;
    private bool activated;

    private void Update()
    {
        //Rise has enough sittings are cleared 
        if(neededAmount == 1 && activated == false)
        {
            gameObject.transform.DOLocalMoveZ(-1.171f, 2f);
            activated = true;
        }
    }

    public void PlusAmount()
    {
        neededAmount ++;
    }
}
