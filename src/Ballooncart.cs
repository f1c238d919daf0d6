using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

/// <summary>
/// The cart flies off once it holds two balloons and is at size 2. The pillar, the weight and the
/// balloons are shown only at size 2.
/// </summary>
public class Ballooncart : MonoBehaviour
{
    // De ballonnen op de kar
    int ballooncount = 0;

    // De pilaar waar de kar op gaat staan
    [SerializeField] private GameObject pillar;

    // Het gewicht op de pilaar
    [SerializeField] private GameObject weight;

    // De wind sound
    [SerializeField] private AudioClip wind;

    // Alle ballonnen die op de kar staan
    [SerializeField] private List<GameObject> balloons;

    bool activated;
 
    void Update()
    {
        // Check of er 2 ballonnen op de kar zitten en de kar de goede grootte heeft, laat de kar dan wegvliegen
        if (ballooncount == 2 && gameObject.GetComponent<ScaleObject>().GetSize() == 2 && activated != true)
        {
            gameObject.GetComponent<AudioSource>().PlayOneShot(wind);
            gameObject.GetComponent<AudioSource>().DOFade(0, 10);
            gameObject.GetComponent<ScaleObject>().CantSelectSet();
            gameObject.GetComponent<ScaleObject>().cantScaleSet();
            // A 30-second rise to y = 80. activated makes it start only once.
            gameObject.transform.DOMoveY(80, 30);
            activated = true;
        }

        // Check of de kar niet de goede grootte heeft en maak de pilaar en het gewicht onzichtbaar, anders zichtbaar
        if (gameObject.GetComponent<ScaleObject>().GetSize() <= 1)
        {
            pillar.SetActive(false);
            weight.SetActive(false);
        }
        else if (gameObject.GetComponent<ScaleObject>().GetSize() == 2)
        {
            pillar.SetActive(true);
            weight.SetActive(true);
        }
    }

    private void FixedUpdate()
    {
        // Als de kar niet de goede grootte heeft en er zitten ballonnen op, maak deze dan onzichtbaar
        if (gameObject.GetComponent<ScaleObject>().GetSize() < 2)
        {
            // The balloons follow the cart's size every physics step, hidden below size 2 and
            // shown at size 2.
            if (balloons.Count > 0)
            {
                foreach (GameObject balloon in balloons)
                {
                    balloon.SetActive(false);
                }
            }
        }
        // Anders als de kar wel de goede grootte heeft, maak dan alle ballonnen zichtbaar
        else if (gameObject.GetComponent<ScaleObject>().GetSize() == 2)
        {
            if (balloons.Count > 0)
            {
                foreach (GameObject thisBalloon in balloons)
                {
                    thisBalloon.SetActive(true);
                }
            }
        }
    }

    // Functie om een nieuwe ballon te pakken
    public void AddBalloons(GameObject newBalloon)
    {
        balloons.Add(newBalloon);
    }

    // Functie om de ballon count te vermeerderen
    public void PlusCount()
    {
        ballooncount += 1;
    }
}
