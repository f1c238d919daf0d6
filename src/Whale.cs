/*
 * Drives the whale's pillar and cork through animation events and physics steps. FixedUpdate swaps
 * the pillar reference to nullObject once the pillar is picked up, so later SetPillarActive and
 * SetPillarFalse calls act on nullObject instead. SetPillarFalse also re-enables the blowhole
 * trigger. launchCork frees the cork, plays the bubble effects and sets corkOut, so the next
 * FixedUpdate pushes the cork with a fixed force.
 */
using UnityEngine;

public class Whale : MonoBehaviour
{
    [SerializeField] GameObject pillar;
	[SerializeField] GameObject nullObject;
	[SerializeField] GameObject cork;
	[SerializeField] GameObject blowhole;
	[SerializeField] GameObject bubbles;
	AudioSource source;

	[SerializeField] AudioClip corkReleaseSound;
	[SerializeField] AudioClip bubbleBurstSound;
	[SerializeField] ParticleSystem bubbleBurst;
	bool takenOut = false;
	bool corkOut = false;
    void Start()
    {
        source = this.gameObject.GetComponent<AudioSource>();
    }

    void FixedUpdate()
    {
		// If the pillar has been picked up, swap to the empty null obkect
        if(takenOut == false && pillar.GetComponent<ScaleObject>().isPickedUp() == true)
        {
            pillar = nullObject;
            takenOut = true;
        }

		// If the cork is free, launch it into the air.
        if(corkOut == true)
        {
			cork.GetComponent<Rigidbody>().AddForce(new Vector3(-5000, 15000, 0));
            // Clearing the flag makes the force a single push rather than one on every physics
            // step.
            corkOut = false;

        }
    }


	// Used in animation events
    public void SetPillarActive()
    {
        pillar.SetActive(true);
    }

    public void SetPillarFalse()
    {
        pillar.SetActive(false);
        blowhole.GetComponent<Blowhole>().ActivateTrigger();
    }
	
	public void SetStuckFalse()
    {
		this.gameObject.GetComponent<Animator>().SetBool("Stuck", false);
    }

	public void launchCork()
    {
		source.PlayOneShot(bubbleBurstSound, 0.7f);
		bubbles.SetActive(true);
		bubbleBurst.Play();
		source.PlayOneShot(corkReleaseSound, 0.7f);
        blowhole.GetComponent<Blowhole>().SetCorkInsideFalse();
		cork.GetComponent<ScaleObject>().CanSelect();
		cork.GetComponent<ScaleObject>().CanPickUpSet();
		cork.GetComponent<ScaleObject>().canScaleSet();
		cork.GetComponent<Rigidbody>().isKinematic = false;
        corkOut = true;
    }
}
