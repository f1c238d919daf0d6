/*
 * Pins an assigned object to a parent transform's position on each physics step. Once that
 * object's ScaleObject reports it is picked up, the reference is dropped and the object moves
 * freely.
 */
using UnityEngine;

public class KeepObjectInside : MonoBehaviour
{
    [Header("Normal functionality")]
    [SerializeField]
    Transform parentPosition;
    AudioSource source;
    [SerializeField]
    AudioClip errorSound;
    [SerializeField]
    GameObject objectInside;

    // Start is called before the first frame update
    void Start()
    {
        source = this.gameObject.GetComponent<AudioSource>();
    }

    public void FixedUpdate()
    {
        if (objectInside != null)
        {
            objectInside.transform.position = parentPosition.position;
        }
        // Clearing the reference releases the object for good, because nothing in this class
        // assigns it again.
        if (objectInside && objectInside.GetComponent<ScaleObject>().isPickedUp())
        {
            objectInside = null;
        }
    }
}
