using UnityEngine;
using DG.Tweening;

/// <summary>
/// Locks the amber onto the target at size 0 once it has been let go, then keeps the hammer
/// swinging until the amber breaks.
/// </summary>
public class Anvil : MonoBehaviour
{
    // De amber
    [SerializeField] private GameObject amber;

    // De amber zijn locatie collider
    [SerializeField] private GameObject amberCol;

    // De hammer
    [SerializeField] private GameObject hammer;

    // De sound clips die dit object kan spelen
    [SerializeField] private AudioClip correctSound;
    [SerializeField] private AudioClip hitSound;

    // De doellocatie waarop de amber zal worden verplaatst
    [SerializeField] private GameObject target;

    // Het punt waarvandaan de hammer de amber kan raken
    [SerializeField] private GameObject hammerHitPoint;

    // De kolom
    [SerializeField] private GameObject column;

    // Het time counter object
    [SerializeField] private GameObject timeObj;

    // De AudioSource van het object
    AudioSource source;

    bool activated;
    bool done;

    private void Start()
    {
        // Zet de AudioSource om naar een lokale variabele
        source = gameObject.GetComponent<AudioSource>();
    }

    private void FixedUpdate()
    {
        // Als de amber is geplaatst blijft de hammer bewegen
        if (activated == true && done != true)
        {
            // Every physics step the amber is put back on the target and the animator flag is set
            // again, so hits never push it off.
            hammer.GetComponent<Animator>().SetBool("Hammering", true);

            amber.transform.position = target.transform.position;
        }
    }

    private void OnTriggerStay(Collider col)
    {
        // Check of de amber op de plek is gelegd en zet hem vast en start de hammer
        if (col.gameObject == amberCol && amber.GetComponent<ScaleObject>().GetSize() == 0 && amber.GetComponent<ScaleObject>().isPickedUp() != true && activated != true)
        {
            // Adds the amber to the time object's DeactivateParts list.
            timeObj.GetComponent<DeactivateParts>().AddToArray(amber);
            source.PlayOneShot(correctSound, 0.7f);
            target.transform.DOScale(new Vector3(0.01f, 0.01f, 0.01f), 0.3f);
            amber.transform.position = target.transform.position;

            amber.GetComponent<ScaleObject>().cantScaleSet();
            amber.GetComponent<ScaleObject>().CanNotPickUpSet();
            amber.GetComponent<ScaleObject>().CantSelectSet();
            amber.GetComponent<Rigidbody>().isKinematic = true;
            amber.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
            hammer.GetComponent<Animator>().SetBool("Hammering", true);
            // This arms the amber. Before this, hammer hits do nothing.
            amber.GetComponent<Amber>().SetActive();
            activated = true;
        }
    }

    // Desactiveeer de hammer
    public void DeactivateHammer()
    {
        done = true;
        hammer.GetComponent<Animator>().SetBool("Hammering", false);
    }
}
