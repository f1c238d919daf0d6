using DG.Tweening;
using UnityEngine;

/// <summary>
/// Sets the push on the score counter by the weight's size: 0 gives a small push, 1 a medium one
/// and 2 a big one. Then the weight bounces off and the pole is locked until the timer runs out.
/// </summary>
public class StrongmanPole : MonoBehaviour
{
    // Het gewicht dat uiteindelijk op de het midden point komt
    [SerializeField] private GameObject weight;

    // Het Strongman midpoint
    [SerializeField] private GameObject midpoint;

    // De Score Counter
    [SerializeField] private GameObject scoreCounter;

    // De verschillende kracht waarmee de paal de Score Counter weghaalt
    [SerializeField] private float smallPush;
    [SerializeField] private float medPush;
    [SerializeField] private float bigPush; 

    // De knop die naar de grond toe beweegt
    [SerializeField] private GameObject button;

    bool activated;
    bool bouncingBack;
    float timer;

    // De AudioSource van het object
    AudioSource source;

    // De sound clips die het object kan spelen
    [SerializeField] private AudioClip buttonPress;
    [SerializeField] private AudioClip wrongSize;
    [SerializeField] private AudioClip swoosh;

    private void Start()
    {
        // Zet de AudioSource om naar een lokale variabele
        source = gameObject.GetComponent<AudioSource>();
    }

    private void FixedUpdate()
    {
        // Neemt de tijd af die de knop omlaag moet om te zorgen dat hij niet opnieuw gebruik kan worden 
        if(timer >= 0)
        {
            timer -= Time.deltaTime;
        }

        // Laat het gewicht na de klap weer wegspringen en zet de knop terug
        if (timer <= 0.5 && bouncingBack == true)
        {
            source.PlayOneShot(wrongSize, 0.7f);
            weight.GetComponent<Rigidbody>().AddForce(new Vector3(0, 500, -250));
            button.transform.DOLocalMoveZ(0.2f, 0.2f);
            activated = false;
            bouncingBack = false;
        }

        // Zet de verschillende scripts van aan het gewicht weer aan als het knopje weer klaar is om gebruikt te worden
        if (timer <= 0)
        {
            gameObject.GetComponent<Collider>().enabled = true;
            weight.GetComponent<ScaleObject>().canScaleSet();
            weight.GetComponent<ScaleObject>().CanSelect();
        }
    }

    private void OnTriggerEnter(Collider col)
    {
        // Als het gewicht met de kleinste grootte het object raakt, verplaats het naar het midpoint en doe verschillende dingen
        if (col.gameObject.transform.parent != null && col.gameObject.transform.parent.gameObject == weight && weight.GetComponent<ScaleObject>().GetSize() == 0 && activated != true)
        {
            source.PlayOneShot(swoosh, 0.7f);
            source.PlayOneShot(buttonPress, 0.3f);

            col.gameObject.transform.parent.gameObject.transform.position = midpoint.transform.position;

            button.transform.DOLocalMoveZ(0.1f, 0.2f);

            scoreCounter.GetComponent<Rigidbody>().AddForce(new Vector3(0, smallPush));
            weight.GetComponent<ScaleObject>().cantScaleSet();
            weight.GetComponent<ScaleObject>().CantSelectSet();
            gameObject.GetComponent<Collider>().enabled = false;
            // 1.5 s lockout. The bounce comes at 1.0 s and the unlock at 1.5 s.
            timer = 1.5f;
            bouncingBack = true;
            activated = true;
        }

        // Als het gewicht met de middelste grootte het object raakt, verplaats het naar het midpoint en doe verschillende dingen
        else if (col.gameObject.transform.parent != null && col.gameObject.transform.parent.gameObject == weight && weight.GetComponent<ScaleObject>().GetSize() == 1 && activated != true)
        {
            source.PlayOneShot(swoosh, 0.7f);
            source.PlayOneShot(buttonPress, 0.5f);

            col.gameObject.transform.parent.gameObject.transform.position = midpoint.transform.position;

            button.transform.DOLocalMoveZ(0, 0.2f);

            scoreCounter.GetComponent<Rigidbody>().AddForce(new Vector3(0, medPush));
            weight.GetComponent<ScaleObject>().cantScaleSet();
            weight.GetComponent<ScaleObject>().CantSelectSet();
            gameObject.GetComponent<Collider>().enabled = false;
            timer = 1.5f;
            bouncingBack = true;
            activated = true;
        }
        else if(col.gameObject.transform.parent != null && col.gameObject.transform.parent.gameObject == weight && weight.GetComponent<ScaleObject>().GetSize() == 2 && activated != true)
        {
            source.PlayOneShot(swoosh, 0.7f);
            source.PlayOneShot(buttonPress, 0.7f);

            col.gameObject.transform.parent.gameObject.transform.position = midpoint.transform.position;

            button.transform.DOLocalMoveZ(-0.2f, 0.2f);

            scoreCounter.GetComponent<Rigidbody>().AddForce(new Vector3(0, bigPush));
            weight.GetComponent<ScaleObject>().cantScaleSet();
            weight.GetComponent<ScaleObject>().CantSelectSet();
            gameObject.GetComponent<Collider>().enabled = false;
            timer = 1.5f;
            bouncingBack = true;
            activated = true;
        }
    }
}
