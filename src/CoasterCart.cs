using DG.Tweening;
using UnityEngine;

/// <summary>
/// Falls at a set speed until it lands. If it hits the reset point or layer 9 first, it shrinks and
/// tells the spawner once.
/// </summary>
public class CoasterCart : MonoBehaviour
{
    // De spawnpunt van de kogel
    GameObject spawnPoint;

    // De sounds clips die het object kan spelen
    [SerializeField] private AudioClip spawnSound;
    [SerializeField] private AudioClip cartSound;
    [SerializeField] private AudioClip correctSound;

    // De bars van het object
    [SerializeField] private GameObject bars;

    // De fake pilaar die uiteindelijk weg zal gaan
    [SerializeField] private GameObject fakePillar;

    // De uiteindelijke pilaar voor het object
    [SerializeField] private GameObject cartPillar;

    // De audio source van het object
    AudioSource source;

    // Het BallSpawner script van het spawnpunt
    BallSpawner spawner;

    // Het object dat de spawnpunt en de scripts bevat
    GameObject spawnerObject;

    // De kar die hij probeert te bereiken
    [SerializeField] private GameObject cart;

    // De val snelheid van het object
    [SerializeField] private float speed;

    // Check of het object al naar beneden is gevallen en of hij al is gespawned
    bool spawned;
    bool landed;

    private void Start()
    {
        // Zoek de spawner en zet het object op een wat grotere grootte
        spawnerObject = GameObject.Find("CartSpawnPoint");
        spawner = spawnerObject.GetComponent<BallSpawner>();
        gameObject.transform.DOScale(new Vector3(2, 2, 2), 0.5f).SetEase(Ease.OutBack);

        // Zet de AudioSource om naar een lokale variabele en speel de twee sounds af
        source = gameObject.GetComponent<AudioSource>();
        source.PlayOneShot(spawnSound, 0.7f);
        source.PlayOneShot(cartSound, 0.2f);
    }

    void FixedUpdate()
    {
        // De snelheid waarop het object naar beneden beweegt
        if (landed != true)
        {
            // Moving by transform each physics step with deltaTime gives speed units per second,
            // apart from the Rigidbody.
            transform.Translate(Vector3.down * speed * Time.deltaTime);
        }
    }

    private void OnTriggerEnter(Collider col)
    {
        // Als het object het resetpunt raakt, verklein dan het object en laat het geluid uitfaden
        if (col.gameObject.name == "ResetPoint")
        {
            // spawned makes sure SetSpawned is called at most once for each cart, whichever exit
            // path runs first.
            if (spawned != true)
            {
                spawner.SetSpawned();
                spawned = true;
            }
            if (landed != true)
            {
                gameObject.transform.DOScale(new Vector3(0.01f, 0.01f, 0.01f), 0.3f);
            }
            source.DOFade(0, 0.4f);
        }
        
        // Als het object de juiste colider raakt, zet hem op het landpunt vast.
        // Verplaats de bars naar beneden en verander de pilaar
        else if (col.gameObject.name == "LandPoint")
        {
            landed = true;
            // Ends the scale-up and shrink tweens so they don't change the landed cart.
            DOTween.Kill(gameObject.transform);
            source.Stop();
            source.PlayOneShot(correctSound, 0.7f);

            gameObject.transform.position = col.gameObject.transform.position;
            gameObject.GetComponent<Rigidbody>().isKinematic = true;

            bars.transform.DOLocalRotate(new Vector3(-0.3f, 0, 0), 0.3f);

            fakePillar.SetActive(false);
            cartPillar.SetActive(true);
            cartPillar.transform.DOScale(new Vector3(0.15f, 0.15f, 0.15f), 0.3f);
        }
    }

    // Zorg dat het object verdwijnt als het de grond raakt voordat het is geland
    private void OnCollisionEnter(Collision col)
    {
        // Layer 9 counts as ground here. A landed cart is never removed.
        if (col.gameObject.layer == 9 && landed != true)
        {
            gameObject.transform.DOScale(new Vector3(0.01f, 0.01f, 0.01f), 0.3f);
            if (spawned != true)
            {
                spawner.SetSpawned();
                spawned = true;
            }
            source.DOFade(0, 0.4f);
            // The 0.3 s delay matches the shrink tween, so the cart disappears when it is fully
            // small.
            Destroy(gameObject, 0.3f);
        }
    }

    // Functie om het object als geland te markeren
    public void SetLanded()
    {
        landed = true;
    }
}
