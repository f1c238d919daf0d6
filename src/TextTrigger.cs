/*
 * Holds a serialized TutorialText that TutorialTextManager fetches at Start.
 */
using UnityEngine;

public class TextTrigger : MonoBehaviour
{
    [SerializeField]
    private TutorialText text;

    public TutorialText GetText()
    {
        return text;
    }
}
