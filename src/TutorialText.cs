/*
 * Serializable list of tutorial lines, edited in multi-line text boxes in the inspector.
 */
using UnityEngine;

[System.Serializable]
public class TutorialText
{
    [TextArea(3, 10)]
    public string[] introText;
}
