using UnityEngine;


/// <summary>
/// Breaks once, when the hammer point hits it after the anvil has armed it. The column must be at
/// size 1 and not in the middle of scaling.
/// </summary>
public class Amber : MonoBehaviour
{
    // Het punt van de hammer waarmee deze de amber breekt
    [SerializeField] private GameObject hammerHitPoint;

    // De hammer
    [SerializeField] private GameObject hammer;

    // De pilaar
    [SerializeField] private GameObject pillar;

    // Alle objecten
    [SerializeField] private GameObject objects;

    // De amber wanneer hij nog niet gebroken is en wanner hij wel gebroken is
    [SerializeField] private GameObject brokenAmber;
    [SerializeField] private GameObject normalAmber;

    // De kolom
    [SerializeField] private GameObject column;

    // De AudioSource en de audioclip van het object
    [SerializeField] private AudioSource source;
    [SerializeField] private AudioClip breakingSound;

    // Het aambeeld object
    [SerializeField] private GameObject anvil;

    // Wanneer de amber op het aambeeld is geplaatst wordt dit op true gezet, anders niet
    private bool active;
    bool activated;

    private void OnTriggerEnter(Collider col)
    {
        // Als de hammer de amber raakt en de kolom de goede grootte heeft, breek de amber, laat de pilaar vallen en zet de hammer stil
        if (col.gameObject == hammerHitPoint && column.GetComponent<ScaleObject>().GetSize() == 1 && !column.GetComponent<ScaleObject>().isScaling() && active == true && activated != true)
        {
            normalAmber.SetActive(false);
            brokenAmber.SetActive(true);

            source.PlayOneShot(breakingSound, 0.7f);

            // Moving the pillar under objects and making it non-kinematic and solid lets it fall
            // with physics.
            pillar.transform.parent = objects.transform;
            pillar.GetComponent<Rigidbody>().isKinematic = false;
            pillar.GetComponent<Collider>().isTrigger = false;
            anvil.GetComponent<Anvil>().DeactivateHammer();
            activated = true;
        }
    }

    // Functie die active op true zet zodat de amber gebroken kan worden
    public void SetActive()
    {
        active = true;
    }
}
