/*
 * Waits for the linked leaf to start burning, then after a three-second delay plays the dig
 * effects once, shrinks this object and pops the bread target into view.
 */
using DG.Tweening;
using UnityEngine;

public class Ant : MonoBehaviour
{
	[SerializeField] private GameObject leaf;

	[SerializeField] private ParticleSystem dirt;
	[SerializeField] private AudioClip digSound;

	[SerializeField] private GameObject breadTarget;

	private AudioSource source;

	float timer;
	
	bool open;
	
	bool activated;

	bool dug;

	
	// Start is called before the first frame update
	void Start()
	{
		source = gameObject.GetComponent<AudioSource>();
	}

	// Update is called once per frame
	void Update()
	{
		// The activated flag latches this, so the countdown is armed only once even though the
		// leaf keeps reporting that it is burning.
		if (leaf.GetComponent<LeafDestroy>().GetBurning() && !activated)
		{
			timer = 3;
			open = true;
			activated = true;
		}

		if (timer >= 0)
		{
			timer -= Time.deltaTime;
		}

		if (timer <= 0 && open && !dug)
		{
			source.PlayOneShot(digSound);
			dirt.Play();
			source.DOFade(0, 2);
			gameObject.transform.DOScale(new Vector3(.6f, .6f, .6f), .3f);
			breadTarget.SetActive(true);
			breadTarget.transform.DOScale(new Vector3(4f, 4f, 4f), .3f).SetEase(Ease.OutBack);
			dug = true;
		}
	}
}
