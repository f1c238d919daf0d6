/*
 * Plugs the whale's blowhole with the cork when a child collider of the cork stays in this trigger
 * while the cork is at size 1. Plugging hides the bubbles, locks the cork, plays a sound on the
 * whale and sets its Animator's Stuck flag. Update then pins the cork here each frame until
 * SetCorkInsideFalse is called.
 */
using UnityEngine;
using UnityEngine.UI;

public class Blowhole : MonoBehaviour
{
	Animator anim;
	[SerializeField] GameObject whale;

	[SerializeField] GameObject cork;
	AudioSource source;
	[SerializeField] AudioClip corkSound;
	[SerializeField] GameObject bubbles;
	bool corkInside = false;
	
	void Start()
	{
        anim = whale.GetComponent<Animator>();
        source = whale.GetComponent<AudioSource>();
    }

    void Update()
    {
		if(corkInside)
        {
			cork.transform.position = this.gameObject.transform.position;
        }
    }

    void OnTriggerStay(Collider col)
    {
        //if the cork is put in the blowhole, hide the bubbles
		if (col.gameObject.transform.parent != null && col.gameObject.transform.parent.gameObject == cork && cork.GetComponent<ScaleObject>().GetSize() == 1 && corkInside == false)
		{
			bubbles.SetActive(false);
			cork.GetComponent<ScaleObject>().CantSelectSet();
			cork.GetComponent<ScaleObject>().CanNotPickUpSet();
			cork.GetComponent<ScaleObject>().cantScaleSet();
			cork.GetComponent<Rigidbody>().isKinematic = true;
			source.PlayOneShot(corkSound, 0.7f);
			anim.SetBool("Stuck", true);
			// Turning this collider off stops further trigger checks until ActivateTrigger turns
			// it back on.
			this.gameObject.GetComponent<Collider>().enabled = false;
            corkInside = true;
		}
    }

    public void SetCorkInsideFalse()
	{
		corkInside = false;
	}

    public void ActivateTrigger()
    {
		this.gameObject.GetComponent<Collider>().enabled = true;
    }
}
