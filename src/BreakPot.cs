using DG.Tweening;
using UnityEngine;

/// <summary>
/// Pot that swaps to a broken mesh on the ground and can be pushed off its ledge by a water
/// particle stream.
/// </summary>
public class BreakPot : MonoBehaviour
{
    [SerializeField]
    private GameObject brokenPot;
    [SerializeField]
    private GameObject hiddenObject;
    [SerializeField]
    private bool pushableByWater;

    [SerializeField]
    private ParticleSystem water1;
    [SerializeField]
    private ParticleSystem water2;

    private bool activated;



    /// <summary>
    /// Colliders tagged BottomLayer count as the ground.
    /// </summary>
    private void OnCollisionEnter(Collision col)
    {
        //If object hits the ground replace the object with a broken mesh that shows all texture details
        if(col.gameObject.tag == "BottomLayer")
        {
            brokenPot.SetActive(true);
            // Unparenting keeps the broken pot alive when this pot is deactivated below.
            brokenPot.transform.parent = null;

            //If a hidden object has been parented to the pot it needs to be unparented for a little animation
            if(hiddenObject != null)
            {
                hiddenObject.SetActive(true);
                hiddenObject.transform.parent = null;
            }

            // Deactivated last, since the broken pot and hidden object must be detached first.
            gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Every water particle hit calls this; activated lets the push happen only once.
    /// </summary>
    private void OnParticleCollision(GameObject col)
    {
        //Release the pot's rigid body to let it fall
        if(pushableByWater && !activated)
        {
            // Unparented so the pot falls in world space rather than with its holder.
            gameObject.transform.parent = null;
            gameObject.GetComponent<Rigidbody>().isKinematic = false;
            gameObject.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
          

            //Apply force to make the object fall to the ground
            gameObject.GetComponent<Rigidbody>().AddForce(new Vector3(-10000, 0, 0));

            // Fades the water sound over 3 seconds while the particle systems stop at once.
            water1.GetComponent<AudioSource>().DOFade(0, 3);
            water1.Stop();
            water2.Stop();

            activated = true;
        }
    }
}
