using UnityEngine;

/// <summary>
/// Trigger point for one pyramid part; placing the right part at the right size locks it and opens
/// the next point.
/// </summary>
public class BuildingPiramide : MonoBehaviour
{
    //The part of the piramide this script is on
    [SerializeField]
    private GameObject piramidePart;

    //Where the next part needs to be placed
    [SerializeField]
    private GameObject newPoint;

    //Reference to the piramide building
    [SerializeField]
    private GameObject piramide;

    //The required size to pass the part
    [SerializeField]
    private int neededSize;

    //Audio 
    private AudioSource source;
    [SerializeField]
    private AudioClip correctSound;

    private bool activated;

    // Start is called before the first frame update
    void Start()
    {
        // Sounds play on the pyramid's source, so they keep playing after this point deactivates.
        source = piramide.GetComponent<AudioSource>();
    }

    /// <summary>
    /// Any collider entering must have a parent; a collider without one throws here.
    /// </summary>
    private void OnTriggerStay(Collider col)
    {
        //Check if the right part of the piramide is put on the right position
        if (col.gameObject.transform.parent != null && col.gameObject.transform.parent.gameObject == piramidePart && piramidePart.GetComponent<ScaleObject>().GetSize() == neededSize && !piramidePart.GetComponent<ScaleObject>().isPickedUp() && !activated)
        {
            // Waits until the part is set down, not held, so the player's hand doesn't fight the
            // snap.
            source.PlayOneShot(correctSound, 0.7f);
            //Lock these choosen scaled objects in positions
            piramidePart.transform.position = gameObject.transform.position;
            piramidePart.GetComponent<ScaleObject>().CantSelectSet();
            piramidePart.GetComponent<ScaleObject>().cantScaleSet();
            piramidePart.GetComponent<ScaleObject>().CanNotPickUpSet();
            piramidePart.GetComponent<ScaleObject>().SetObjectStatic(true);
            piramidePart.GetComponent<Rigidbody>().isKinematic = true;
            piramidePart.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;

            //Activate the new trigger point
            if (newPoint != null)
                newPoint.SetActive(true);

            //Add to the completed parts counter
            piramide.GetComponent<FinishedPiramide>().CompletePlus();

            // Deactivating the point ends further trigger calls.
            gameObject.SetActive(false);
            activated = true;
        }    
    }
}
