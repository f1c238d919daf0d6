/*
 * Opens the next level when something enters this trigger while the small cube reports size 0, is
 * not held, and the tutorial text is still active.
 */
using UnityEngine;

public class Completion : MonoBehaviour
{
    [SerializeField]
    private GameObject nextLevel;

    [SerializeField]
    private GameObject closedPortal;

    [SerializeField]
    private GameObject tutorialText;

    [SerializeField]
    private GameObject smallCube;

    private void OnTriggerEnter(Collider col)
    {
        // Requiring the tutorial text to be active makes this fire once, because the block hides
        // it.
        if(smallCube.GetComponent<ScaleObject>().GetSize() == 0 
            && !smallCube.GetComponent<ScaleObject>().isPickedUp()
            && tutorialText.activeInHierarchy)
        {
            nextLevel.SetActive(true);
            closedPortal.SetActive(false);
            tutorialText.SetActive(false);
        }
    }
}
