/*
 * Counts solved targets reported through CorrectPlus, lighting correctLight1 at one and both
 * lights at two. The second solve also slides the stump to local Z 2 over half a second, once.
 * Counts above two match no case.
 */
using UnityEngine;
using DG.Tweening;

public class Stump : MonoBehaviour
{
    private int correctCounter;
    private bool activated;

    [SerializeField]
    private GameObject correctLight1;
    [SerializeField]
    private GameObject correctLight2;

    void Update()
    {
        switch(correctCounter)
        {
            case 1:
                correctLight1.SetActive(true);
                break;
            case 2:
                correctLight1.SetActive(true);
                correctLight2.SetActive(true);
                break;
        }

        if(correctCounter == 2 && !activated)
        {
            gameObject.transform.DOLocalMoveZ(2, 0.5f, false);
            activated = true;
        }
    }

    public void CorrectPlus(){
        correctCounter++;
    }
}
