/*
 * Lets the ant take the bread: when a child of the bread touches this trigger while the bread is
 * at size 0, the bread is locked, moved to layer 11 and parented to the ant's mouth. FixedUpdate
 * then runs two stages off one shared timer: one second later the dig effects play and the ant
 * shrinks, and two seconds after that the pillar appears and is launched.
 */
using DG.Tweening;
using UnityEngine;

public class Bread : MonoBehaviour
{
	[SerializeField] private GameObject bread;

	[SerializeField] private GameObject antMouth;
	[SerializeField] private GameObject ant;

	[SerializeField] private ParticleSystem dirt;
	[SerializeField] private AudioClip diggingSound;
	[SerializeField] private AudioClip correctSound;

	[SerializeField] private GameObject pillar;

	bool activated;

	bool dug;
	bool done1;
	bool done2;
	float timer;

	AudioSource source;
	// Start is called before the first frame update
	void Start()
	{
		source = bread.GetComponent<AudioSource>();
	}

	void FixedUpdate()
	{
		if (timer >= 0)
		{
			timer -= Time.deltaTime;
		}

		// Stage one fires when the one-second timer set in OnTriggerStay runs out; dug stops it
		// repeating.
		if (timer <= 0 && activated && !dug)
		{
			dirt.Play();
			source.PlayOneShot(diggingSound);
			source.DOFade(0, 2);
			ant.transform.DOScale(new Vector3(.01f, .01f, .01f), .3f);
			dug = true;
		}

		// Re-arming the shared timer here starts the second, two-second wait; done1 keeps it from
		// being reset on every step.
		if (dug && !done1)
		{
			timer = 2f;
			
			done1 = true;
		}

		if (timer <= 0 && done1 && !done2)
		{
			pillar.SetActive(true);

			pillar.transform.DOScale(new Vector3(.4f, .4f, .4f), .5f);
			pillar.GetComponent<Rigidbody>().AddForce(new Vector3(0, 15000, 5000));
			done2 = true;
		}
	}

	private void OnTriggerStay(Collider col)
	{
		// The check uses the collider's parent, so only colliders on child objects of the bread
		// count.
		if (col.gameObject.transform.parent != null && col.gameObject.transform.parent.gameObject == bread)
		{
			if (bread.GetComponent<ScaleObject>().GetSize() == 0 && !activated)
			{
				source.PlayOneShot(correctSound, .7f);
				
				bread.GetComponent<Rigidbody>().isKinematic = true;
				bread.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezePosition | RigidbodyConstraints.FreezeRotation;
				
				bread.GetComponent<ScaleObject>().cantScaleSet();
				bread.GetComponent<ScaleObject>().CanNotPickUpSet();
				bread.GetComponent<ScaleObject>().CantSelectSet();

				bread.layer = 11;

				foreach (Transform g in bread.GetComponentsInChildren<Transform>(true))
				{
					g.gameObject.layer = 11;
				}

				bread.transform.position = this.gameObject.transform.position;
				bread.transform.parent = antMouth.transform;
				
				bread.transform.DOScale(new Vector3(2.5f, 2.5f, 2.5f), 0);

				bread.transform.rotation = antMouth.transform.rotation;
				bread.transform.position = antMouth.transform.position;
				
				timer = 1;
				
				this.gameObject.transform.DOScale(new Vector3(.01f, .01f, .01f), .3f);
				activated = true;
			}
		}
	}
}
