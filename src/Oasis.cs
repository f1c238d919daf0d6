/*
 * Reacts to the tree's ScaleObject size. At size 0 it starts a 15-second tween of this object
 * toward scale (2, 2, 0) and plays the evaporation particles and sound; the first time only, it
 * also turns on the clouds and grows them to 0.5. At size 1 or 2 it kills the tween and stops the
 * particles, so a later size 0 starts a new 15-second tween from wherever the scale stopped. Once
 * the local z scale drops below 2.5, the object is destroyed.
 */
using UnityEngine;
using DG.Tweening;

public class Oasis : MonoBehaviour
{
    [SerializeField] GameObject tree;
    [SerializeField] GameObject clouds;
    [SerializeField] ParticleSystem evaporationHigh;

    AudioSource source;
    [SerializeField] AudioClip sizzlingWater;

    bool cloudsFormed;
    bool activated;

    void Start()
    {
        source = GetComponent<AudioSource>();
    }


    void FixedUpdate()
    {
        if (tree.GetComponent<ScaleObject>().GetSize() == 0 && activated == false)
        {
            gameObject.transform.DOScale(new Vector3(2, 2, 0), 15);
            evaporationHigh.Play();
            source.PlayOneShot(sizzlingWater, 0.3f);

            if (cloudsFormed == false)
            {
                clouds.SetActive(true);
                clouds.transform.DOScale(new Vector3(0.5f, 0.5f, 0.5f), 0.5f).SetEase(Ease.OutBack);
                cloudsFormed = true;
            }
            // activated stops the size-0 branch from restarting the tween on every physics step;
            // size 1 or 2 resets it.
            activated = true;
        }
        else if (tree.GetComponent<ScaleObject>().GetSize() == 1)
        {
            gameObject.transform.DOKill();
            evaporationHigh.Stop();
            activated = false;
        }
        else if (tree.GetComponent<ScaleObject>().GetSize() == 2)
        {
            gameObject.transform.DOKill();
            evaporationHigh.Stop();
            activated = false;
        }


        if (gameObject.transform.localScale.z < 2.5f)
        {
            Destroy(gameObject);
        }
    }
}
