/*
 * Grows the flower once the straw has stayed at size 1, not scaling and seated in the straw hole
 * for one second, then swaps the seedling for the flower and deactivates itself.
 */
using DG.Tweening;
using UnityEngine;

public class Seedling : MonoBehaviour
{
	[SerializeField] private GameObject straw;
	[SerializeField] private GameObject strawHole;

	[SerializeField] private ParticleSystem drips;

	[SerializeField] private GameObject flower;
	AudioSource source;
	[SerializeField] private AudioClip growSound;
	bool activated;

	bool done;
	float timer;

	// Update is called once per frame
	void Update()
	{
		if (timer >= 0)
		{
			timer -= Time.deltaTime;
		}
		
		// Meeting the condition arms the one-second timer; any break before it runs out clears
		// activated, so the next match restarts the wait.
		if (straw.GetComponent<ScaleObject>().GetSize() == 1 && !straw.GetComponent<ScaleObject>().isScaling() && strawHole.GetComponent<Straw>().GetActivated() && !activated)
		{
			timer = 1;
			activated = true;
		}
		
		
		else if (straw.GetComponent<ScaleObject>().GetSize() == 0 || straw.GetComponent<ScaleObject>().GetSize() == 2 || straw.GetComponent<ScaleObject>().isScaling() 
				      || !strawHole.GetComponent<Straw>().GetActivated())
		{
			activated = false;
		}

		if (timer <= 0 && activated && !done)
		{
			flower.SetActive(true);
			source = flower.GetComponent<AudioSource>();
			gameObject.layer = 11;

			gameObject.transform.DOScale(new Vector3(.01f, .01f, .01f), .2f);
			source.PlayOneShot(growSound, .7f);
			flower.transform.DOScale(new Vector3(8, 8, 8), .4f).SetEase(Ease.OutBack);
			drips.Stop();
			done = true;
		}

		if (done)
		{
			// Deactivating the object stops Update from running again.
			gameObject.SetActive(false);
		}
	}
}
