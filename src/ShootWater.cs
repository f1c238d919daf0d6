/*
 * Helpers for a fountain shot: reset the Shoot animation flag, play a randomly chosen water sound,
 * and lock or unlock the fountain's scaling and selection together.
 */
using UnityEngine;

public class ShootWater : MonoBehaviour
{
    [SerializeField] private AudioClip[] waterSounds;
    [SerializeField] private GameObject spawnpoint, pot, transformResetPoint, fountain;

    private AudioClip currentSound;

    //deactives the animation
    public void DeactivateShoot()
    {
        gameObject.GetComponent<Animator>().SetBool("Shoot", false);
    }

    //play a shoot sound at random
    public void ShootSound()
    {
        currentSound = GetRandomSound();
        gameObject.GetComponent<AudioSource>().PlayOneShot(currentSound, 0.3f);
    }

    //gets a random sound
    public AudioClip GetRandomSound()
    {
        // Random.Range with ints excludes the upper bound, so any index it returns is valid; an
        // empty array throws.
        return waterSounds[Random.Range(0, waterSounds.Length)];
    }

    public void NotScaleable()
    {
        fountain.GetComponent<ScaleObject>().cantScaleSet();
        fountain.GetComponent<ScaleObject>().CantSelectSet();
    }

    public void MakeScaleable()
    {
        fountain.GetComponent<ScaleObject>().canScaleSet();
        fountain.GetComponent<ScaleObject>().CanSelect();
    }
}
