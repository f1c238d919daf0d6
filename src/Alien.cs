/*
 * Swaps the seedling for the alien head with dust and sound, then tweens the head into place.
 */
using DG.Tweening;
using UnityEngine;

public class Alien : MonoBehaviour
{
    [SerializeField]
    private GameObject seedling;
    [SerializeField]
    private GameObject alienHead;

    //Sounds
    [SerializeField]
    private AudioClip alienSound;
    [SerializeField]
    private AudioClip groundSound;

    //Particles of ground
    [SerializeField]
    private ParticleSystem groundDust;


    //Called by Fly.cs
    public void CallAlien()
    {
        //Activate Particles
        groundDust.Play();

        // PlayOneShot lets both clips overlap on the one AudioSource rather than the second
        // cutting off the first.
        this.gameObject.GetComponent<AudioSource>().PlayOneShot(alienSound, 0.7f);
        this.gameObject.GetComponent<AudioSource>().PlayOneShot(groundSound, 0.7f);
        seedling.SetActive(false);
        alienHead.SetActive(true);
        // Both tweens take 0.5 seconds in parent space, so the slide and tilt finish together.
        alienHead.transform.DOLocalMove(new Vector3(0, -0.35f, 0.3f), 0.5f);
        alienHead.transform.DOLocalRotate(new Vector3(-20.813f, 0.0f, 0.0f), 0.5f);
    }
}
