/*
 * Fells the tree once the horn reaches size 2. It plays a breaking sound, swaps the stump's
 * collider for the axe's, detaches the tree, frees both rigidbodies and shoves the tree along
 * negative Z. The first collision with a layer-9 object then plays the ground-hit sound.
 */
using UnityEngine;
using DG.Tweening;

public class FallingTree : MonoBehaviour
{
    
    [SerializeField]
    private GameObject horn;

    [SerializeField]
    private GameObject axe;

    [SerializeField]
    private GameObject axeCollider;

    [SerializeField]
    private GameObject stump;

    [SerializeField]
    private GameObject objectsParent;
    
    private Rigidbody body;
    private Rigidbody axeBody;

    private bool activated;
    private bool hitGround;

    AudioSource source;

    [SerializeField]
    private AudioClip breaking;

    [SerializeField]
    private AudioClip hittingGround;

    void Start()
    {        
        source = gameObject.GetComponent<AudioSource>();
        body = gameObject.GetComponent<Rigidbody>();
        axeBody = axe.GetComponent<Rigidbody>();
    }
    void FixedUpdate()
    {
        if(horn.GetComponent<ScaleObject>().GetSize() == 2 && !activated)
        {
            source.PlayOneShot(breaking, 0.7f);
            stump.GetComponent<Collider>().enabled = false;
            axeCollider.GetComponent<Collider>().enabled = true;
            // Unparenting lets the tree's rigidbody move in world space without its old parent's
            // transform carrying it.
            gameObject.transform.parent = null;
            body.constraints = RigidbodyConstraints.None;
            body.isKinematic = false;
            axe.transform.parent = objectsParent.transform;
            axeBody.constraints = RigidbodyConstraints.None;
            axeBody.isKinematic = false;
            // The force is added in a single physics step, so the 5000 acts as a one-off push
            // rather than a steady thrust.
            body.AddForce(new Vector3(0, 0, -5000));
            activated = true;
        }
    }

    private void OnCollisionEnter(Collision col) {
        if(col.gameObject.layer == 9 && !hitGround)
        {
            source.PlayOneShot(hittingGround, 0.7f);
            hitGround = true;
        }
    }

}
