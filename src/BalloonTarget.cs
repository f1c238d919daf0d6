using DG.Tweening;
using UnityEngine;

/// <summary>
/// Locks one size-2 balloon onto this spot and reports it to the cart once. After that the collider
/// is turned off.
/// </summary>
public class BalloonTarget : MonoBehaviour
{
    // De kar waar de ballonnen op worden gezet
    [SerializeField] private GameObject ballooncart;

    // De kar script op het object
    Ballooncart cart;

    // De rotatie van de ballonnen
    [SerializeField] private float rot;

    // Een lampje die aangaat als een ballon de goede plek op de kar bereikt
    [SerializeField] private GameObject correctLight;

    // De AudioSource van het object
    AudioSource source;

    // De sound clip van het correct plaatsen van de ballon
    [SerializeField] private AudioClip correctSound;

    // De ballon die op de kar staat
    GameObject currentBalloon;

    bool activated;

    private void Start()
    {
        // Zet de kar en de AudioSource om naar een lokale variabele
        cart = ballooncart.GetComponent<Ballooncart>();
        source = gameObject.GetComponent<AudioSource>();
    }

    private void Update()
    {

        // currentBalloon is only set together with activated, so it is never null here.
        if (activated == true)
        {
            // Zorg dat, wanneer een ballon correct op de kar is geplaatst, de ballon niet meer verder beweegt
            currentBalloon.transform.position = gameObject.transform.position;
        }
    }
    private void OnTriggerStay(Collider col)
    {
        // Laat de ballon naar het midden van de kar bewegen
        if (col.gameObject.name == "Balloon")
        {
            col.gameObject.transform.parent.gameObject.transform.position = gameObject.transform.position;
        }

        // Check of de ballon correct op de kar staat
        if (col.gameObject.name == "Balloon" && col.gameObject.transform.parent.gameObject.GetComponent<ScaleObject>().GetSize() == 2 && activated != true)
        {
            // Zorg dat de ballon op de kar wordt opgeslagen
            currentBalloon = col.gameObject.transform.parent.gameObject;

            // Update de kar
            cart.PlusCount();
            cart.AddBalloons(currentBalloon);

            // Zet het lampje aan
            correctLight.SetActive(true);

            // Speel het correcte geluid af
            source.PlayOneShot(correctSound, 0.7f);

            // Zet de collider uit zodat er geen andere ballon op kan
            gameObject.GetComponent<Collider>().enabled = false;

            // A kinematic, fully frozen body keeps physics from pulling the balloon away, and the
            // ScaleObject locks keep the player from changing it.
            col.gameObject.transform.parent.gameObject.GetComponent<Rigidbody>().isKinematic = true;
            col.gameObject.transform.parent.gameObject.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
            col.gameObject.transform.parent.gameObject.GetComponent<ScaleObject>().cantScaleSet();
            col.gameObject.transform.parent.gameObject.GetComponent<ScaleObject>().CantSelectSet();
            col.gameObject.transform.parent.gameObject.GetComponent<ScaleObject>().CanNotPickUpSet();

            activated = true;
            }
    }
}
