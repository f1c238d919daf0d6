/*
 * Pulls this body toward the magnet point while the magnet is at size 2, but only after SetCanPull
 * has been called, as the hammer does for the ice pick. The first pull plays the snow effect and
 * sound once; each frame then adds force proportional to the distance and unlocks the rigidbody.
 * Objects not named IcePick also become selectable and pickable again.
 */
using UnityEngine;

public class Northpole : MonoBehaviour
{
    [SerializeField] private GameObject magnet;
    [SerializeField] private GameObject magnetPoint;

    [SerializeField] private ParticleSystem snow;

    [SerializeField] private AudioSource source;
    
    [SerializeField] private AudioClip pullFromSnow;

    [SerializeField] private bool  activated;
    
    [SerializeField] private float forceFactor = 20000;

    [SerializeField] private bool canPull;

    // Update is called once per frame
    void Update()
    {
        if (magnet.GetComponent<ScaleObject>().GetSize() == 2 && canPull)
        {
            if (!activated && pullFromSnow != null)
            {
                snow.Play();
                source.PlayOneShot(pullFromSnow, .5f); 
                activated = true;
            }
            
            // For example, a point 2 units away with forceFactor 20000 and a 0.016 s smoothed
            // delta gives a force of 640 toward it.
            gameObject.GetComponent<Rigidbody>().AddForce((magnetPoint.transform.position - transform.position) * forceFactor * Time.smoothDeltaTime);


            gameObject.GetComponent<Rigidbody>().isKinematic = false;
            gameObject.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
            if (gameObject.name != "IcePick")
            {
                gameObject.GetComponent<ScaleObject>().CanSelect();
                gameObject.GetComponent<PickUpObject>().SetActivated();
                gameObject.GetComponent<PickUpObject>().SetCantInteract(false);
                gameObject.GetComponent<PickUpObject>().HammerValues();
            }
        }
    }

    public void SetCanPull()
    {
        canPull = true;
    }
}
