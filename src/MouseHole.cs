/*
 * When an object on layer 16 enters the trigger, plays a crash, emits dust and activates the
 * pillar. The next physics step sees the pillar active and tweens it to pillarPosition over 1 s.
 */
using UnityEngine;
using DG.Tweening;

public class MouseHole : MonoBehaviour
{
    [SerializeField] private GameObject pillar;
    [SerializeField] private GameObject pillarPosition;
    [SerializeField] private ParticleSystem dust;
    private AudioSource source;
    [SerializeField] private AudioClip crash;

    private bool activated;

    private void Start()
    {
        source = gameObject.GetComponent<AudioSource>();
    }

    private void FixedUpdate()
    {

        if (pillar.activeInHierarchy && activated == false)
        {
            //Move the pillar (after the mouse has jumped out)
            pillar.transform.DOMove(pillarPosition.transform.position, 1f);
            // activated keeps the move from starting a new tween on every following physics step.
            activated = true;
        }
    }

    //If the mouse collides
    private void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.layer == 16)
        {
            source.PlayOneShot(crash, 1f);
            dust.Play();
            pillar.SetActive(true);
        }
    }
}
