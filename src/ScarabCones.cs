/*
 * Snaps a collider's parent onto this object while the collider stays in this trigger and the
 * parent is named ScarabCone. At size 2, the lid slides to local Z 3 with a sound, once; at
 * smaller sizes it slides back to 0. Any collider leaving the trigger also returns the lid and
 * rearms it.
 */
using UnityEngine;
using DG.Tweening;

public class ScarabCones : MonoBehaviour
{
    [SerializeField] GameObject lid;

    AudioSource source;

    [SerializeField] AudioClip correctSound;

    bool activated;

    void Start()
    {
        source = GetComponent<AudioSource>();
    }


    private void OnTriggerStay(Collider col)
    {
        // The parent null check comes first, because reading the name of a missing parent would
        // throw.
        if (col.gameObject.transform.parent != null && col.gameObject.transform.parent.gameObject.name == "ScarabCone")
        {
            col.gameObject.transform.parent.gameObject.transform.position = gameObject.transform.position;

            if (col.gameObject.transform.parent.gameObject.GetComponent<ScaleObject>().GetSize() == 2 &&
                activated == false)
            {
                lid.gameObject.transform.DOLocalMoveZ(3, 1);
                source.PlayOneShot(correctSound, 0.7f);
                activated = true;
            }
            else if (col.gameObject.transform.parent.gameObject.GetComponent<ScaleObject>().GetSize() < 2)
            {
                lid.gameObject.transform.DOLocalMoveZ(0, 1);
                activated = false;
            }
        }
    }

    /// <summary>
    /// Runs for any collider that leaves, not only a cone.
    /// </summary>
    private void OnTriggerExit(Collider other)
    {
        lid.gameObject.transform.DOLocalMoveZ(0, 1);
        activated = false;
    }
}
