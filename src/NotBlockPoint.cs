/*
 * Locks a note block into this slot when the block's trigger collider stays inside it at size 1
 * and the block isn't held. The block is snapped into place, its scaling and selecting are
 * disabled, its rigidbody is frozen and a sound plays. Its Noteblock is marked locked in and the
 * temple counter goes up by one. From then on, FixedUpdate keeps the block pinned to the slot.
 */
using UnityEngine;
using DG.Tweening;

public class NotBlockPoint : MonoBehaviour
{
    [SerializeField] private GameObject noteblock;
    [SerializeField] private GameObject noteBlockScript;
    [SerializeField] AudioClip correctSound;

    [SerializeField] GameObject noteBlock1;

    [SerializeField] GameObject temple;
    bool activated;

    void FixedUpdate()
    {
        if (activated)
        {
            noteblock.transform.position = gameObject.transform.position;
        }
    }

    private void OnTriggerStay(Collider col)
    {
        // noteBlockScript is both the collider object compared here and the holder of the
        // Noteblock component; noteblock is the object that gets moved and frozen.
        if (col.gameObject == noteBlockScript)
        {
            if (noteblock.GetComponent<ScaleObject>().GetSize() == 1 &&
                !activated &&
                !noteblock.GetComponent<ScaleObject>().isPickedUp())
            {
                noteblock.transform.position = gameObject.transform.position;

                noteblock.GetComponent<ScaleObject>().cantScaleSet();

                noteblock.GetComponent<ScaleObject>().CantSelectSet();

                noteblock.GetComponent<Rigidbody>().isKinematic = true;
                noteblock.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezePosition |
                    RigidbodyConstraints.FreezeRotationX |
                    RigidbodyConstraints.FreezeRotationY |
                    RigidbodyConstraints.FreezeRotationZ;
                gameObject.GetComponent<AudioSource>().PlayOneShot(correctSound, 0.7f);

                noteBlockScript.GetComponent<Noteblock>().SetLockedIn();

                temple.GetComponent<SmallMusicTemple>().AddCounter();
                // activated limits each slot to one counter increase, even though OnTriggerStay
                // keeps firing.
                activated = true;
            }
        }
    }
}
