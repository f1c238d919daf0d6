/*
 * Counts, through PlusCounter and MinCounter, how many tubes hold their object. At one, each fixed
 * step plays the splash. At two, it turns on the fountain particles, lifts pippin to world Y 3 and
 * enlarges it, once, after which the counter is ignored.
 */
using DG.Tweening;
using UnityEngine;

public class PippinFountain : MonoBehaviour
{
    [SerializeField] private GameObject pippin;

    [SerializeField] private ParticleSystem splash;

    [SerializeField] private GameObject fountainParticles;

    public int counter;
    private bool activated;
    void FixedUpdate()
    {
        if (counter == 1 && !activated)
        {
            splash.Play();
        }
        else if (counter == 2 && !activated)
        {
            fountainParticles.SetActive(true);
            pippin.transform.DOMoveY(3f, 0.3f);
            pippin.transform.DOScale(new Vector3(1.5f, 1.5f, 1.5f), 0.5f);
            activated = true;
        }
    }

    public void PlusCounter()
    {
        counter += 1;
    }

    public void MinCounter()
    {
        counter -= 1;
    }
}
