/*
 * Switches from oldTutorialText to nextTutorialText on the first frame this object's ScaleObject
 * reports being picked up; the activeInHierarchy check keeps the switch from repeating.
 */
using UnityEngine;

public class TutorialWhenPickedUp : MonoBehaviour
{
    [SerializeField]
    private GameObject nextTutorialText;

    [SerializeField]
    private GameObject oldTutorialText;

    // Update is called once per frame
    void Update()
    {
        if (this.gameObject.GetComponent<ScaleObject>().isPickedUp() && oldTutorialText.activeInHierarchy)
        {
            oldTutorialText.SetActive(false);
            nextTutorialText.SetActive(true);
        }
    }
}
