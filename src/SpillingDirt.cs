/*
 * Tips this cart's sand when it sits in the tipping space at size 2 while both other carts are
 * also at size 2. Entry locks the cart, frees it to move along one axis and starts a timer; 0.3 s
 * before the timer ends the sand sound and particles start, and when it ends the inner sand
 * shrinks while the outer sand appears.
 */
using DG.Tweening;
using UnityEngine;

public class SpillingDirt : MonoBehaviour
{
	[SerializeField] private GameObject insideSand;
	[SerializeField] private GameObject outsideSand;
	[SerializeField] private GameObject tippingSpace;

	[SerializeField] private bool freezeX;

	[SerializeField] private GameObject cart1;
	[SerializeField] private GameObject cart2;
	
	[SerializeField] private ParticleSystem fallingSand;

	bool activated;

	bool done1;
	bool done2;

	[SerializeField] private AudioSource source;
	[SerializeField] private AudioClip minecartHit;
	[SerializeField] private AudioClip dirtSound;

	private float timer;
	[SerializeField] private float timerValue = .8f;

	// Update is called once per frame
	void Update()
	{
		if (timer >= 0)
		{
			timer -= Time.deltaTime;
		}

		// With the default 0.8, this fires about 0.5 s after entry and the next block about 0.3 s
		// later; a timerValue of 0.3 or less fires this at once.
		if (timer <= .3f && activated && !done1)
		{
			source.PlayOneShot(dirtSound,.7f);
			fallingSand.Play();
			done1 = true;
		}

		if (timer <= 0 && activated && !done2)
		{
			source.PlayOneShot(minecartHit,.7f);
			insideSand.transform.DOScale(new Vector3(.01f, .01f, .01f), 1f);
			outsideSand.SetActive(true);
			outsideSand.transform.DOScale(new Vector3(.8f, .8f, .8f), 1f);
			done2 = true;
		}
	}

	private void OnTriggerStay(Collider col)
	{
		if (col.gameObject == tippingSpace && gameObject.GetComponent<ScaleObject>().GetSize() == 2 && !activated && cart1.GetComponent<ScaleObject>().GetSize() == 2 && cart2.GetComponent<ScaleObject>().GetSize() == 2)
		{
			timer = timerValue;
			gameObject.GetComponent<ScaleObject>().cantScaleSet();
			gameObject.GetComponent<ScaleObject>().CantSelectSet();
			
			gameObject.GetComponent<Rigidbody>().constraints =  RigidbodyConstraints.None;

			if (!freezeX)
			{
				gameObject.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezePositionZ;
			}
			else
			{
				gameObject.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezePositionX;
			}
			
			activated = true;
		}
	}
}
