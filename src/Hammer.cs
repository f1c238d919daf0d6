/*
 * Reacts to the ice pick entering this hammer's trigger while the hammer is not held. At sizes 0
 * and 1 it only clinks, louder at 1; at size 2 the first two hits each crack the ice with sound,
 * particles, a push on the hammer and a lift of the pick. The second size-2 hit also frees the
 * pick, swaps the ice block for its broken version, hands the pillar and battery to physics and
 * lets the pick be pulled by the magnet.
 */
using DG.Tweening;
using UnityEngine;

public class Hammer : MonoBehaviour
{
	[SerializeField] private GameObject icepick;
	[SerializeField] private GameObject iceblock;
	[SerializeField] private GameObject brokenIceblock;

	[SerializeField] private GameObject pillar;
	[SerializeField] private GameObject battery;

	[SerializeField] private ParticleSystem iceParticles;
	
	AudioSource source;
	[SerializeField] private AudioClip metalCling;
	[SerializeField] private AudioClip icebreak;

	bool one;
	bool two;
	
	// Start is called before the first frame update
	void Start()
	{
		source = gameObject.GetComponent<AudioSource>();
	}

	private void OnTriggerEnter(Collider col)
	{
		if (col.gameObject == icepick && gameObject.GetComponent<ScaleObject>().GetSize() == 0 && !gameObject.GetComponent<ScaleObject>().isPickedUp())
		{
			source.PlayOneShot(metalCling, .2f);
		}
		else if(col.gameObject == icepick && gameObject.GetComponent<ScaleObject>().GetSize() == 1 && !gameObject.GetComponent<ScaleObject>().isPickedUp())
		{
			source.PlayOneShot(metalCling, .4f);
		}
		else if (col.gameObject == icepick && gameObject.GetComponent<ScaleObject>().GetSize() == 2 && !one && !gameObject.GetComponent<ScaleObject>().isPickedUp())
		{
			source.PlayOneShot(metalCling, .7f);
			source.PlayOneShot(icebreak, .7f);

			iceParticles.Play();
			gameObject.GetComponent<Rigidbody>().AddForce(new Vector3(0,15000,10000));
			icepick.transform.DOLocalMoveY(2, .2f);
			one = true;
		}
		else if(col.gameObject == icepick && gameObject.GetComponent<ScaleObject>().GetSize() == 2 && one && !two && !gameObject.GetComponent<ScaleObject>().isPickedUp())
		{
			source.PlayOneShot(metalCling, .7f);
			source.PlayOneShot(icebreak, .7f);
			iceParticles.Play();
			gameObject.GetComponent<Rigidbody>().AddForce(new Vector3(0,15000,6000));
			icepick.transform.DOLocalMoveY(1, .2f);

			icepick.GetComponent<Rigidbody>().isKinematic = false;
			icepick.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
			
			iceblock.SetActive(false);
			brokenIceblock.SetActive(true);
			
			pillar.GetComponent<Rigidbody>().isKinematic = false;
			battery.GetComponent<Rigidbody>().isKinematic = false;

			icepick.GetComponent<Northpole>().SetCanPull();
			two = true;
		}
	}
}
