/*
 * Pops the cork out on the first frame the bottle's ScaleObject size drops below 2. The cork
 * becomes physical and interactive again, is pushed with a fixed force and tweened to full scale,
 * and a sound and particles play. The activated flag keeps this from repeating.
 */
using UnityEngine;
using DG.Tweening;

public class Bottle : MonoBehaviour
{
    AudioSource source;
    [SerializeField] AudioClip poppingCork;
	[SerializeField] GameObject cork;
	[SerializeField] GameObject corkCollider;
    [SerializeField] GameObject objectParent;
    [SerializeField] GameObject particles;
    bool activated = false;
    // Start is called before the first frame update
    void Start()
    {
        source = this.gameObject.GetComponent<AudioSource>();
    }

	// When the bottle is small, it launches the cork out.
    void Update()
    {
        if(this.gameObject.GetComponent<ScaleObject>().GetSize() < 2 && activated == false)
        {
            // Placing the cork under objectParent lets it move apart from the bottle as it flies.
            cork.transform.parent = objectParent.transform;
			corkCollider.GetComponent<Collider>().enabled = true;
			cork.GetComponent<Rigidbody>().isKinematic = false;
			cork.GetComponent<ScaleObject>().CanSelect();
			cork.GetComponent<ScaleObject>().CanPickUpSet();
			cork.GetComponent<ScaleObject>().canScaleSet();
			cork.GetComponent<Rigidbody>().AddForce(new Vector3(-3200, 11000, 0));
			cork.transform.DOScale(new Vector3(1f, 1f, 1f), 0.3f).SetEase(Ease.OutBack);
			source.PlayOneShot(poppingCork, 0.7f);
            particles.SetActive(true);
            activated = true;
        }
    }
}
