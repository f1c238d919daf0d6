using DG.Tweening;
using UnityEngine;

/// <summary>
/// Opens at size 2 and raises the balloon. Closes at size 1 or below and lowers it. Once the
/// balloon has been picked up it is never moved again.
/// </summary>
public class Trashcan : MonoBehaviour
{
    // De ballon 
    [SerializeField] private GameObject balloon;

    // De sound clips die het object kan spelen
    [SerializeField] private AudioClip open;
    [SerializeField] private AudioClip close;

    bool activated;
    bool noBalloon;

    // De hoeveelheid omlaag die de ballon beweegt als die uit de trashcan komt
    [SerializeField] private float down;

    // De AudioSource van het object
    AudioSource source;

    private void Start()
    {
        // Zet de AudioSource om naar een lokale variabele
        source = gameObject.GetComponent<AudioSource>();
    }

    private void Update()
    {
        // Zorg dat de ballon niet keer tevoorschijn komt zodra de ballon is gepakt
        if (balloon.GetComponent<ScaleObject>().isPickedUp())
        {
            // noBalloon is never reset, so one pickup turns off the balloon movement for good.
            noBalloon = true;
        }

        // Check of de trash can geopend moet worden en of de ballon omhoog moet komen
        if (gameObject.GetComponent<ScaleObject>().GetSize() == 2 && activated != true)
        {
            balloon.transform.DOKill();
            source.PlayOneShot(open, 0.7f);
            // activated and closed let each open and close run only once until the state flips.
            closed = false;
            if (noBalloon != true)
            {
                balloon.SetActive(true);
                balloon.transform.DOLocalMoveY(2, 1);
            }
            activated = true;
        }

        // Check of de trash can geclosed moet worden en de ballon omlaag moet komen
        if (gameObject.GetComponent<ScaleObject>().GetSize() <= 1 && closed != true)
        {
            balloon.transform.DOKill();
            source.PlayOneShot(close, 0.7f);
            activated = false;
            if (noBalloon != true)
            {
                balloon.SetActive(false);
                balloon.transform.DOLocalMoveY(down, 1);
            }
            closed = true;
        }
    }
    /// <summary>
    /// It starts closed, so at start only a move to size 2 does anything.
    /// </summary>
    bool closed = true;
}
