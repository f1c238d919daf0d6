/*
 * Holds the burning flag that the ray in BurningLeaf sets and the ant reads; on the first physics
 * step after it is set, the leaf is locked against scaling, selection and pickup, burns and
 * shrinks away, optionally growing a pillar.
 */
using DG.Tweening;
using UnityEngine;

public class LeafDestroy : MonoBehaviour
{
	[SerializeField] private GameObject pillar;
	[SerializeField] private bool hasPillar;
	private bool burning;

	private bool activated;

	AudioSource source;
	[SerializeField] private AudioClip burnSound;
	[SerializeField] private AudioClip sizzleSound;

	[SerializeField] private ParticleSystem fire;

	// Start is called before the first frame update
	void Start()
	{
		source = gameObject.GetComponent<AudioSource>();
	}

	void FixedUpdate()
	{
		if (burning && !activated)
		{
			gameObject.GetComponent<ScaleObject>().cantScaleSet();
			gameObject.GetComponent<ScaleObject>().CantSelectSet();
			gameObject.GetComponent<ScaleObject>().CanNotPickUpSet();
			source.PlayOneShot(burnSound, .7f);
			source.PlayOneShot(sizzleSound, .7f);
			gameObject.transform.DOScale(new Vector3(.01f, .01f, .01f), 1);
			// Fading the source to zero over three seconds lets both one-shot clips die out with
			// the leaf.
			source.DOFade(0, 3);
			fire.Play();

			if (hasPillar)
			{
				pillar.SetActive(true);
				pillar.transform.DOScale(new Vector3(10f,10f,10f), 2);
			}
			activated = true;
		}
	}

	public void SetBurning()
	{
		burning = true;
	}

	public bool GetBurning()
	{
		return burning;
	}
}
