/*
 * Slides the penguin to a target point when the block is scaled while the penguin touches it, with
 * canPush allowing one push per contact.
 */
using DG.Tweening;
using UnityEngine;

public class IceBlock : MonoBehaviour
{
    [SerializeField] private GameObject penguin;
    [SerializeField] private GameObject point;

    private bool canPush = true;

    AudioSource source;
    [SerializeField] private AudioClip slideSound;

    // Start is called before the first frame update
    void Start()
    {
        source = gameObject.GetComponent<AudioSource>();
    }

    private void OnTriggerEnter(Collider col)
    {
        // Entering while the block is already at size 2 and idle blocks pushing until the penguin
        // leaves.
        if (col.gameObject == penguin && gameObject.GetComponent<ScaleObject>().GetSize() == 2 && !gameObject.GetComponent<ScaleObject>().isScaling())
        {
            canPush = false;
        }
    }

    private void OnTriggerStay(Collider col)
    {
        if (col.gameObject == penguin && gameObject.GetComponent<ScaleObject>().isScaling() && canPush)
        {
            source.PlayOneShot(slideSound, .3f);
            // Killing the penguin's running tweens keeps an earlier move from fighting the new
            // look and move tweens.
            penguin.transform.DOKill();
            penguin.transform.DOLookAt(point.transform.position, .2f);
            penguin.transform.DOMove(point.transform.position, 4);

            canPush = false;
        }
    }

    private void OnTriggerExit(Collider col)
    {
        if (col.gameObject == penguin)
        {
            canPush = true;
        }
    }
}
