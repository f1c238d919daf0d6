/*
 * Holds the dynamite at a socket. While the dynamite's child collider stays in the trigger and the
 * dynamite isn't being carried, it is snapped to this point. The first time that happens at size
 * 2, the dynamite is locked in place and the point reports itself activated to DynamiteTrigger.
 */
using UnityEngine;

public class DynamitePoint : MonoBehaviour
{

    [SerializeField] GameObject dynamite;
    [SerializeField] GameObject targetIcon;

    AudioSource source;
    [SerializeField] AudioClip correctSound;
    bool activated = false;

    private void Start() {
        source = gameObject.GetComponent<AudioSource>();

    }

    private void OnTriggerStay(Collider col) {

        if (col.gameObject.transform.parent != null && col.gameObject.transform.parent.gameObject == dynamite && dynamite.GetComponent<ScaleObject>().isPickedUp() == false)
        {
            if (dynamite != null) {
                dynamite.transform.position = gameObject.transform.position;
            }
            
            
            // Only the first size-2 stay locks it: selection, pickup and scaling are disabled and
            // the body is frozen, so later stays just keep repositioning it.
            if (dynamite.GetComponent<ScaleObject>().GetSize() == 2 && activated == false)
            {
                source.PlayOneShot(correctSound, 0.7f);
                dynamite.GetComponent<ScaleObject>().CantSelectSet();
                dynamite.GetComponent<ScaleObject>().CanNotPickUpSet();
                dynamite.GetComponent<ScaleObject>().cantScaleSet();

                dynamite.GetComponent<Rigidbody>().isKinematic = true;
                dynamite.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
                targetIcon.SetActive(false);

                activated = true;

            }


        }



    }

    public bool IsActivated() {
        return activated;

    }
}
