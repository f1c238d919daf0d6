/*
 * Launches the can once it reaches size 2. It locks selection, scaling and pick-up, freezes its
 * height and rotation, and moves itself and all children to layer 18. It then gets a +Z push of
 * 1500 and spray on each physics step. After about four seconds the flight ends, the spray stops
 * and interaction returns, with only rotation frozen.
 */
using UnityEngine;

public class FlyingCan : MonoBehaviour
{
    AudioSource source;

    [SerializeField]
    private AudioClip sodaCanSound;

    [SerializeField]
    private ParticleSystem sodaSpray;

    private bool active;
    private bool stop;
    private float timer;
    void Start()
    {
        source = gameObject.GetComponent<AudioSource>();
    }
    void FixedUpdate()
    {
        if(timer <= 4)
        {
            // Inside FixedUpdate, Time.deltaTime is the fixed step, so timer = 4 counts down four
            // seconds of physics time. Before launch the timer just drifts below zero unused.
            timer -= Time.deltaTime;
        }

        if(timer <= 0 && active)
        {
            sodaSpray.Stop();
            stop = true;
            gameObject.GetComponent<ScaleObject>().canScaleSet();
            gameObject.GetComponent<ScaleObject>().CanPickUpSet();
            gameObject.GetComponent<ScaleObject>().CanSelect();
            gameObject.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
            gameObject.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeRotation;
        }
        if(gameObject.GetComponent<ScaleObject>().GetSize() == 2 && !active)
        {
            timer = 4;
            source.PlayOneShot(sodaCanSound, 0.7f);
            gameObject.GetComponent<ScaleObject>().CantSelectSet();
            gameObject.GetComponent<ScaleObject>().cantScaleSet();
            gameObject.GetComponent<ScaleObject>().CanNotPickUpSet();
            gameObject.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezePositionY;
            // Rotation is frozen as well, so the can keeps its height and heading during flight.
            gameObject.GetComponent<Rigidbody>().constraints |= RigidbodyConstraints.FreezeRotation;
            gameObject.layer = 18;
            foreach(Transform t in gameObject.GetComponentsInChildren<Transform>(true))
                t.gameObject.layer = 18;
            active = true;
        }
        else if(active && !stop)
        {
            gameObject.GetComponent<Rigidbody>().AddForce(new Vector3(0, 0, 1500));
            sodaSpray.Play();
        }
    }
}
