using DG.Tweening;
using UnityEngine;

/// <summary>
/// Counts placed pyramid parts and, at two, swaps the pieces for the finished model.
/// </summary>
public class FinishedPiramide : MonoBehaviour
{
    //Tip of the piramide that will slide out
    [SerializeField]
    private GameObject completedPiramide;

    //The part of the piramide that will move away
    [SerializeField]
    private GameObject completedTop;

    //The puzzle pieces 
    [SerializeField]
    private GameObject bot;
    [SerializeField]
    private GameObject mid;
    [SerializeField]
    private GameObject top;

    //How many parts the player completed
    private int completeCounter;

    private bool activated;

    /// <summary>
    /// Tests for exactly 2; a third call to CompletePlus before this frame would skip the swap.
    /// </summary>
    void Update()
    {
        //After 2 parts were completed show the last part that the player only needs to move away
        if (completeCounter == 2 && !activated)
        {
            bot.SetActive(false);
            mid.SetActive(false);
            top.SetActive(false);

            //Play an animation to make the piramide seem finished
            completedPiramide.SetActive(true);
            // Slides the top out along local Z to 1.2 over half a second.
            completedTop.transform.DOLocalMoveZ(1.2f, 0.5f, false);

            activated = true;
        }
    }

    //Function to let outside objects increase the completeCounter
    public void CompletePlus()
    {
        completeCounter += 1;
    }

}
