/*
 * When the tree is at size 0 while the horn is at size 2 and still scaling, the bird unparents,
 * switches to its flying animation and tweens to the fly point, all once.
 */
using DG.Tweening;
using UnityEngine;

public class Bird : MonoBehaviour
{
	[SerializeField] private GameObject horn;
	[SerializeField] private GameObject tree;
	[SerializeField] private AudioClip birdSound;

	[SerializeField] private GameObject flyPoint;

	private AudioSource source;

	bool activated;

	// Start is called before the first frame update
	void Start()
	{
		source = gameObject.GetComponent<AudioSource>();
	}

	// Update is called once per frame
	void Update()
	{
		if (tree.GetComponent<ScaleObject>().GetSize() == 0 && horn.GetComponent<ScaleObject>().GetSize() == 2 && horn.GetComponent<ScaleObject>().isScaling() && !activated)
		{
			// Unparenting first means later scaling or moving of the tree no longer carries the
			// bird with it.
			gameObject.transform.parent = null;
			gameObject.GetComponent<Animator>().SetBool("Fly", true);
			source.PlayOneShot(birdSound, 1);
			gameObject.transform.DOLookAt(flyPoint.transform.position, .3f);
			gameObject.transform.DOMove(flyPoint.transform.position, 4);
			activated = true;
		}
	}
}
