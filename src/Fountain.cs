/*
 * Reacts when an object named projectileName enters this trigger while the fountain is at
 * requiredSize. A regular fountain plays a splash and sets the projectile's Shoot animation. A
 * final fountain instead activates the projectile, once, and only if both bushes are at size 1 or
 * below. A start fountain matches neither case and does nothing.
 */
using UnityEngine;

public class Fountain : MonoBehaviour
{
    [SerializeField] private GameObject fountain, thisFountain, projectile;

    [SerializeField] private string projectileName;

    [SerializeField] private int requiredSize;

    [SerializeField] private bool startFountain, finalFountain;

    [SerializeField] private GameObject bush1, bush2;

    [SerializeField] private AudioClip splashSound;

    private bool activated;
    void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.name == projectileName && fountain.GetComponent<ScaleObject>().GetSize() == requiredSize && !finalFountain && !startFountain)
        {
			this.gameObject.GetComponent<AudioSource>().PlayOneShot(splashSound, 0.05f);
			projectile.GetComponent<Animator>().SetBool("Shoot", true);
        }
        else if (col.gameObject.name == projectileName && fountain.GetComponent<ScaleObject>().GetSize() == requiredSize && finalFountain && !activated && bush1.GetComponent<ScaleObject>().GetSize() <= 1 && bush2.GetComponent<ScaleObject>().GetSize() <= 1)
        {
            projectile.SetActive(true);
            activated = true;
        }
    }
}
