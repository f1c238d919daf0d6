/*
 * Advances the tutorial once all three cube slots hold an object: it slides otherSideOfCube along
 * local Z to -0.8 over one second and swaps firstTutorial for nextTutorial. TutorialCube scripts
 * fill and clear the slots every frame through the setters.
 */
using UnityEngine;
using DG.Tweening;

public class TutorialCompletion : MonoBehaviour
{
    public GameObject bigCube;
    public GameObject normalCube;
    public GameObject smallCube;

    [SerializeField]
    private GameObject otherSideOfCube;

    [SerializeField]
    private GameObject nextTutorial;

    [SerializeField]
    private GameObject firstTutorial;

    private bool activated;

    // Update is called once per frame
    void Update()
    {
        // activated latches, so clearing a slot afterwards neither undoes nor repeats the step.
        if (bigCube != null && normalCube != null && smallCube != null && !activated)
        {
            otherSideOfCube.transform.DOLocalMoveZ(-0.8f, 1f);
            firstTutorial.SetActive(false);
            nextTutorial.SetActive(true);
            activated = true;
        }
    }

    public GameObject GetBigCube()
    {
        return bigCube;
    }

    public GameObject GetNormalCube()
    {
        return normalCube;
    }

    public GameObject GetSmallCube()
    {
        return smallCube;
    }

    public void SetBig(GameObject obj)
    {
        bigCube = obj;
    }

    public void SetNormal(GameObject obj)
    {
        normalCube = obj;
    }

    public void SetSmall(GameObject obj)
    {
        smallCube = obj;
    }
}
