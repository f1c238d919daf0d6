using DG.Tweening;
using UnityEngine;

/// <summary>
/// Explodes once when the target enters. It stops the bat rotation, shakes the camera, can release
/// an item, and then turns itself off.
/// </summary>
public class CarExplosion : MonoBehaviour
{
    // Bepaalt of het object iets tevoorschijn moet laten komen
    [SerializeField] private bool hasItem;

    // Het doel van de raket
    [SerializeField] private GameObject target;

    // Het particle system van de explosie
    [SerializeField] private ParticleSystem particles;

    // De item die tevoorschijn moet komen
    [SerializeField] private GameObject item;

    // Het object waar de object waar dit item aan moet toegevoegd worden bewaard wordt
    [SerializeField] private GameObject objectsParent;

    // De bat rotator
    [SerializeField] private GameObject rotator;

    bool activated;

    // De audiosource en het geluidsgeluid van het object
    [SerializeField] private AudioSource source;

    // De camera
    [SerializeField] private GameObject cam;

    [SerializeField] private AudioClip explosionSound;
    private void OnTriggerEnter(Collider col)
    {
        // Check of het object de juiste trigger raakt, doe dan een explosie, laat het item tevoorschijn komen en schud de camera
        if (col.gameObject == target && activated != true)
        {
            rotator.GetComponent<BatRotation>().SetRotAmount(0);

            particles.Play();
            source.PlayOneShot(explosionSound, 1f);

            // Shake for 0.3 s, strength 1, 10 vibrations, randomness 90, fadeOut true.
            cam.transform.DOShakePosition(0.3f, 1, 10, 90, false, true);

            if (hasItem)
            {
                item.SetActive(true);
                // The item is moved under objectsParent so that it stays there after this object
                // is turned off.
                item.transform.parent = objectsParent.transform;
            }

            // activated is set after SetActive(false). The disabled object gets no more triggers
            // anyway.
            gameObject.SetActive(false);
            activated = true;
        }
    }
}
