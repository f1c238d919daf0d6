/*
 * Plays the dragon's effects when its public methods are called: a roar, a fire sound with the
 * breath particles, and a tree burn. The tree burn shrinks and removes every leaf object, starts
 * smoke, fades the shared AudioSource out and scales the activated pillar to 0.1.
 */
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

public class Dragon : MonoBehaviour
{
    //Dragon audio action
    [SerializeField] private AudioClip roar;
    [SerializeField] private AudioClip fire;
    [SerializeField] private AudioClip burningTree;

    [SerializeField] private ParticleSystem fireBreath;
    [SerializeField] private ParticleSystem smoke;

    [SerializeField] private List<GameObject> leafes;
    [SerializeField] private GameObject pillar;

    public void PlayRoar()
    {
        gameObject.GetComponent<AudioSource>().PlayOneShot(roar, 0.5f);
    }

    public void PlayFire()
    {
        gameObject.GetComponent<AudioSource>().PlayOneShot(fire, 1f);
        fireBreath.Play();
    }

    public void BurnTree()
    {
        foreach (GameObject g in leafes)
        {
            g.layer = 11;
            g.transform.DOScale(new Vector3(0.01f, 0.01f, 0.01f), 1f);
            // Destroy runs 0.2 s after the 1 s scale tween ends, so each leaf finishes shrinking
            // before it is removed.
            Destroy(g, 1.2f);
        }
        smoke.Play();
        gameObject.GetComponent<AudioSource>().PlayOneShot(burningTree, 0.7f);
        gameObject.GetComponent<AudioSource>().DOFade(0f, 2f);
        pillar.SetActive(true);
        pillar.transform.DOScale(new Vector3(0.1f, 0.1f, 0.1f), 0.5f);
    }
}
