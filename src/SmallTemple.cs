/*
 * Raises the top half while the ruby count is exactly three, starting the tween again each fixed
 * step. ResetRubyCounter sets the count to zero and lowers the top half.
 */
using DG.Tweening;
using UnityEngine;

public class SmallTemple : MonoBehaviour
{
    public int rubyCounter;
    [SerializeField] private GameObject topHalf;

    private void FixedUpdate()
    {
        if(rubyCounter == 3)
        {
            topHalf.transform.DOLocalMoveY(1.5f, 1f);
        }
    }

    public void RubyCounterPlus()
    {
        rubyCounter += 1;
    }

    public void ResetRubyCounter()
    {
        rubyCounter = 0;
        topHalf.transform.DOLocalMoveY(0f, 1f);
    }
}
