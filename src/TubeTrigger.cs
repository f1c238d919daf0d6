/*
 * Acts as a socket for one of two tube pieces. While a tube collider sits inside this trigger, its
 * parent is at size 1 or smaller and is not held, the parent is snapped onto the socket. At
 * exactly size 1 the tube connects once: the target marker shrinks away, the tube is locked
 * against scaling, selecting and pickup and frozen, and the sprinkler's tube count goes up.
 */
using UnityEngine;
using DG.Tweening;

public class TubeTrigger : MonoBehaviour
{
    [SerializeField] GameObject tube;
    [SerializeField] GameObject tube2;
    [SerializeField] GameObject target;
    [SerializeField] float rotValue;
    [SerializeField] bool fixRot;
    AudioSource source;
    [SerializeField] AudioClip correctSound;
    [SerializeField] GameObject sprinkler;
    bool connected;

    void Start()
    {
        source = gameObject.GetComponent<AudioSource>();
    }

    private void OnTriggerStay(Collider col)
    {
        // tube and tube2 are child colliders; every check and change goes through their parent,
        // which needs a ScaleObject and a Rigidbody.
        if (col.gameObject == tube && tube.transform.parent.gameObject.GetComponent<ScaleObject>().GetSize() <= 1 && tube.transform.parent.gameObject.GetComponent<ScaleObject>().isPickedUp() == false)
        {
            tube.transform.parent.gameObject.transform.position = gameObject.transform.position;
            // At size 0 the tube is snapped but not connected; scaling it to 1 while it sits here
            // completes the connection.
            if (tube.transform.parent.gameObject.GetComponent<ScaleObject>().GetSize() == 1 && connected == false)
            {
                target.transform.DOScale(new Vector3(0.001f, 0.001f, 0.001f), 0.3f);
                tube.transform.parent.gameObject.GetComponent<ScaleObject>().cantScaleSet();
                tube.transform.parent.gameObject.GetComponent<ScaleObject>().CantSelectSet();
                tube.transform.parent.gameObject.GetComponent<ScaleObject>().CanNotPickUpSet();
                tube.transform.parent.gameObject.GetComponent<Rigidbody>().isKinematic = true;
                // Disabling this collider stops further trigger calls, and connected also blocks a
                // second count, so each socket adds at most one tube to the sprinkler.
                gameObject.GetComponent<Collider>().enabled = false;
                source.PlayOneShot(correctSound, 0.7f);
                sprinkler.GetComponent<Sprinkler>().PlusTube();
                connected = true;
            }

        }
        else if (col.gameObject == tube2 && tube2.transform.parent.gameObject.GetComponent<ScaleObject>().GetSize() <= 1 && tube2.transform.parent.gameObject.GetComponent<ScaleObject>().isPickedUp() == false)
        {
            tube2.transform.parent.gameObject.transform.position = gameObject.transform.position;
            if (tube2.transform.parent.gameObject.GetComponent<ScaleObject>().GetSize() == 1 && connected == false)
            {
                target.transform.DOScale(new Vector3(0.001f, 0.001f, 0.001f), 0.3f);
                tube2.transform.parent.gameObject.GetComponent<ScaleObject>().cantScaleSet();
                tube2.transform.parent.gameObject.GetComponent<ScaleObject>().CantSelectSet();
                tube2.transform.parent.gameObject.GetComponent<ScaleObject>().CanNotPickUpSet();
                tube2.transform.parent.gameObject.GetComponent<Rigidbody>().isKinematic = true;
                gameObject.GetComponent<Collider>().enabled = false;
                source.PlayOneShot(correctSound, 0.7f);
                sprinkler.GetComponent<Sprinkler>().PlusTube();
                connected = true;
            }


        }
    }
}
