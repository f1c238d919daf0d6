using UnityEngine;

public class Lighthouse : MonoBehaviour
{
    //To ensure that the object that cleaned lighthouse is deactivated until end of the function
    private bool activated;
    //Access battery for movement
    private GameObject battery;

    //Access lighthouse lightbulb that should be lit up
    [SerializeField]
    private GameObject lightbulb;
    //Access Ship for after completion
    [SerializeField]
    private GameObject ship;
    //Access light material for the lightbulb
    [SerializeField]
    private Material light;

    //Self source
    private AudioSource source;
    //Sound on success
    [SerializeField]
    private AudioClip correctSound;

    private void Start()
    {
        source = this.gameObject.GetComponent<AudioSource>();
    }

    /// <summary>
    /// Once placed, the battery is pinned to the lighthouse every physics step, even if something
    /// pushes it.
    /// </summary>
    private void FixedUpdate()
    {
        //Continuously move battery to lampshade position
        if (battery != null)
        { battery.transform.position = this.gameObject.transform.position; }
    }

    //Check if battery in area (needs to be medium size)
    private void OnTriggerStay(Collider col)
    {
        // Only an object named "Battery" at medium size counts, and only the first time.
        if (col.gameObject.name == "Battery" && col.gameObject.GetComponent<ScaleObject>().GetSize() == 1 && !activated)
        {
            col.gameObject.transform.position = this.gameObject.transform.position;
            battery = col.gameObject;
            col.gameObject.GetComponent<ScaleObject>().cantScaleSet();
            col.gameObject.GetComponent<ScaleObject>().CantSelectSet();
            // Scaling, selecting and pickup are all locked so the battery stays fixed in place.
            col.gameObject.GetComponent<ScaleObject>().CanNotPickUpSet();
            // Kinematic so physics cannot move it away from the pinned position.
            col.gameObject.GetComponent<Rigidbody>().isKinematic = true;
            //11, otherwise: Ignore raycast
            col.gameObject.layer = 11;
            //Set the light of lightbulb
            lightbulb.GetComponent<Renderer>().material = light;
            source.PlayOneShot(correctSound, 0.7f);
            // Lighting the lighthouse is what shows the ship.
            ship.SetActive(true);
            activated = true;
        }
    }
}
