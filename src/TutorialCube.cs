/*
 * Every frame, tells the TutorialCompletion on tutorialGround whether this cube's ScaleObject size
 * equals requiredSize. On a match it writes itself into the slot chosen by requiredSize, and
 * otherwise it writes null there.
 */
using UnityEngine;

public class TutorialCube : MonoBehaviour
{
    [SerializeField]
    private GameObject tutorialGround;

    [SerializeField]
    private int requiredSize;

    // Update is called once per frame
    void Update()
    {
        if (this.gameObject.GetComponent<ScaleObject>().GetSize() == requiredSize)
        {
            // requiredSize picks the slot: 2 is big, 1 normal and 0 small, and any other value
            // updates nothing. For example, a cube with requiredSize 1 at size 2 sets the normal
            // slot to null.
            if (requiredSize == 2)
            {
                tutorialGround.GetComponent<TutorialCompletion>().SetBig(this.gameObject);
            }
            else if (requiredSize == 1)
            {
                tutorialGround.GetComponent<TutorialCompletion>().SetNormal(this.gameObject);
            }
            else if (requiredSize == 0)
            {
                tutorialGround.GetComponent<TutorialCompletion>().SetSmall(this.gameObject);
            }
        }
        else if (this.gameObject.GetComponent<ScaleObject>().GetSize() != requiredSize)
        {
            if (requiredSize == 2)
            {
                tutorialGround.GetComponent<TutorialCompletion>().SetBig(null);
            }
            else if (requiredSize == 1)
            {
                tutorialGround.GetComponent<TutorialCompletion>().SetNormal(null);
            }
            else if (requiredSize == 0)
            {
                tutorialGround.GetComponent<TutorialCompletion>().SetSmall(null);
            }
        }
    }
}
