/*
 * Under the mouse, revealObject is shown if reveal is set, otherwise hidden if hide is set;
 * leaving always hides it.
 */
using UnityEngine;

public class RevealOnMouseOver : MonoBehaviour
{
    [SerializeField] GameObject revealObject;
    [SerializeField] bool reveal;
    [SerializeField] bool hide;
	private void OnMouseOver()
	{
		if(reveal == true)
        {
            revealObject.SetActive(true);
        }
        else if(hide == true)
        {
            revealObject.SetActive(false);
        }
	}

	private void OnMouseExit()
	{
        revealObject.SetActive(false);
    }
}
