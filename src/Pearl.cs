/*
 * Seats the pearl in a mouth when a child collider of the pearl stays in this trigger while the
 * pearl is at size 0 and not held. The pearl is parented and snapped here, made kinematic and
 * non-interactive, and moved with its children to layer 11. Then the lower jaw rotates open and
 * the pillar scales in, once.
 */
using UnityEngine;
using DG.Tweening;

public class Pearl : MonoBehaviour
{
	[SerializeField] GameObject lowerJaw;
	[SerializeField] GameObject pillar;
	[SerializeField] GameObject pearl;
	AudioSource source;
	[SerializeField] AudioClip correctSound;
	[SerializeField] AudioClip chestOpen;
	bool activated;

    private void Start()
    {
        source = this.gameObject.GetComponent<AudioSource>();
    }

    void OnTriggerStay(Collider col)
    {
        //if object put in mouth, jaw opens and pillar appears
        if (col.gameObject.transform.parent != null && col.gameObject.transform.parent.gameObject == pearl && pearl.GetComponent<ScaleObject>().GetSize() == 0 && pearl.GetComponent<ScaleObject>().isPickedUp() == false && activated == false)
        {
            pearl.transform.parent = this.gameObject.transform;
            pearl.transform.position = this.gameObject.transform.position;
			source.PlayOneShot(correctSound, 0.7f);
			pearl.GetComponent<Rigidbody>().isKinematic = true;
			pearl.GetComponent<ScaleObject>().cantScaleSet();
			pearl.GetComponent<ScaleObject>().CanNotPickUpSet();
			pearl.GetComponent<ScaleObject>().CantSelectSet();
			pearl.layer = 11;
			// The true argument includes inactive children, so hidden parts also move to layer 11.
			foreach (Transform rend in pearl.GetComponentsInChildren<Transform>(true))
			{
				rend.gameObject.layer = 11;
			}
			source.PlayOneShot(chestOpen, 0.7f);
			lowerJaw.transform.DOLocalRotate(new Vector3(75, 0, 0), 1f);
            pillar.SetActive(true);
			pillar.transform.DOScale(new Vector3(0.2f, 0.2f, 0.2f), 0.5f);
            activated = true;
        }
    }
}
