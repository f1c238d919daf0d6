/*
 * Seats the straw when its collider enters this hole while it is not held: the straw moves to the
 * seat point, becomes unpickable and frozen, the particles show and the correct sound plays once.
 * GetActivated exposes that state to the seedling.
 */
using UnityEngine;

public class Straw : MonoBehaviour
{
    [SerializeField] private GameObject particles;
    
    [SerializeField] private GameObject straw;
    [SerializeField] private GameObject strawCol;
    [SerializeField] private GameObject strawPoint;

    AudioSource source;
    [SerializeField] private AudioClip correctSound;
    
    bool activated;

    // Start is called before the first frame update
    void Start()
    {
        // The source comes from this object or one of its parents.
        source = gameObject.GetComponentInParent<AudioSource>();
    }

    private void OnTriggerEnter(Collider col)
    {
        if (col.gameObject == strawCol && !activated && !straw.GetComponent<ScaleObject>().isPickedUp())
        {
            straw.transform.position = strawPoint.transform.position;
            straw.GetComponent<ScaleObject>().CanNotPickUpSet();
            straw.GetComponent<Rigidbody>().isKinematic = true;
            straw.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezePosition | RigidbodyConstraints.FreezeRotation;
            particles.SetActive(true);
            source.PlayOneShot(correctSound, .7f);
            activated = true;
        }
    }

    public bool GetActivated()
    {
        return activated;
    }
}
