/*
 * Runs a pressure plate that the weight presses by entering the trigger with its child collider.
 * Each size pushes the handle a different distance and plays the press louder. Sizes 0 and 1, and
 * size 2 without armed dynamite, throw the weight back one second later. A size-2 press while
 * DynamitePoint reports activated sets off the dynamite once, frees the rocks, raises the pillar
 * and shakes the camera. FixedUpdate counts the shared timer down and, once it expires, re-enables
 * the trigger and the scaling and selection of both objects.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

public class DynamiteTrigger : MonoBehaviour
{
    [SerializeField] GameObject weight;
    [SerializeField] GameObject handle;
    [SerializeField] GameObject dynamiteTrigger;
    [SerializeField] GameObject dynamitePoint;
    [SerializeField] GameObject dynamite;
    [SerializeField] GameObject cam;
    [SerializeField] List<GameObject> rocks;
    [SerializeField] GameObject pillar;

    [SerializeField] float normal ;
    [SerializeField] float smallPush ;
    [SerializeField] float medPush;
    [SerializeField] float bigPush;

   



    /// <summary>
    /// Blocks new presses until the bounce-back clears it. After an explosion nothing clears it, so
    /// the plate stays spent.
    /// </summary>
    bool activated = false;
    bool bouncingBack = false;
    bool exploded = false;

    /// <summary>
    /// Starts at zero, so the re-enable block in FixedUpdate runs from the first step until a press
    /// sets the timer to 1.5.
    /// </summary>
    float timer;

    AudioSource source;

    [SerializeField] AudioClip buttonPress;
    [SerializeField] AudioClip wrongSize;
    [SerializeField] AudioClip explosionSound;
    [SerializeField] AudioClip rubbleSound;
    [SerializeField] ParticleSystem explosion;
    // Start is called before the first frame update
    void Start()
    {
        source = gameObject.GetComponent<AudioSource>();
    }

    void FixedUpdate()
    {


        

        if (timer >= 0 )
        {
            timer -= Time.deltaTime;
        }

        // Fires once per press, when the 1.5-second timer has fallen to 0.5, that is, one second
        // after the press. Clearing bouncingBack keeps it from repeating.
        if (timer <= 0.5 && bouncingBack) {
            source.PlayOneShot(wrongSize, 0.7f);
            weight.GetComponent<Rigidbody>().AddForce(new Vector3(0, 15000, 6000));
            handle.transform.DOLocalMoveZ(normal, 0.2f, false);
            activated = false;
            bouncingBack = false;
        }

        // Runs on every step while the timer is spent, so the scaling and selection that a press
        // disables return half a second after the bounce, 1.5 seconds after the press.
        if (timer <= 0)
        {
            gameObject.GetComponent<Collider>().enabled = true;
            weight.GetComponent<ScaleObject>().canScaleSet();
            weight.GetComponent<ScaleObject>().CanSelect();
            dynamiteTrigger.GetComponent<ScaleObject>().canScaleSet();
            dynamiteTrigger.GetComponent<ScaleObject>().CanSelect();
        }





    }

    private void OnTriggerEnter(Collider col)
    {
        

        // The three branches differ only in the required size, the press volume and the handle
        // distance. Each snaps the weight onto the plate, locks scaling and selection on both
        // objects and disables this collider so the press registers once.
        if (col.gameObject.transform.parent != null && col.gameObject.transform.parent.gameObject == weight && weight.GetComponent<ScaleObject>().GetSize() == 0 && activated == false)
        {
            dynamiteTrigger.GetComponent<ScaleObject>().cantScaleSet();
            dynamiteTrigger.GetComponent<ScaleObject>().CantSelectSet();
            source.PlayOneShot(buttonPress, 0.3f);
            col.gameObject.transform.parent.gameObject.transform.position = gameObject.transform.position;
            handle.transform.DOLocalMoveZ(smallPush, 0.2f, false);
            weight.GetComponent<ScaleObject>().cantScaleSet();
            weight.GetComponent<ScaleObject>().CantSelectSet();
            gameObject.GetComponent<Collider>().enabled = false;
            timer = 1.5f;
            bouncingBack = true;
            activated = true;


            
        }

        else if (col.gameObject.transform.parent != null && col.gameObject.transform.parent.gameObject == weight && weight.GetComponent<ScaleObject>().GetSize() == 1 && activated == false)
        {
            dynamiteTrigger.GetComponent<ScaleObject>().cantScaleSet();
            dynamiteTrigger.GetComponent<ScaleObject>().CantSelectSet();
            source.PlayOneShot(buttonPress, 0.5f);
            col.gameObject.transform.parent.gameObject.transform.position = gameObject.transform.position;
            handle.transform.DOLocalMoveZ(medPush, 0.2f, false);
            weight.GetComponent<ScaleObject>().cantScaleSet();
            weight.GetComponent<ScaleObject>().CantSelectSet();
            gameObject.GetComponent<Collider>().enabled = false;
            timer = 1.5f;
            bouncingBack = true;
            activated = true;


            

        }
        else if (col.gameObject.transform.parent != null && col.gameObject.transform.parent.gameObject == weight && weight.GetComponent<ScaleObject>().GetSize() == 2 && activated == false)
        {
            dynamiteTrigger.GetComponent<ScaleObject>().cantScaleSet();
            dynamiteTrigger.GetComponent<ScaleObject>().CantSelectSet();
            source.PlayOneShot(buttonPress, 0.7f);
            col.gameObject.transform.parent.gameObject.transform.position = gameObject.transform.position;
            handle.transform.DOLocalMoveZ(bigPush, 0.2f, false);
            weight.GetComponent<ScaleObject>().cantScaleSet();
            weight.GetComponent<ScaleObject>().CantSelectSet();
            gameObject.GetComponent<Collider>().enabled = false;
            timer = 1.5f;
            // The size-2 press also arms a bounce, so without the dynamite the weight is thrown back;
            // a blast disarms it.
            bouncingBack = true;


            // Setting exploded stops a second blast. The rocks become dynamic and are pushed up
            // and along z, and the pillar grows to 0.4 scale with an overshooting ease.
            if (dynamitePoint.GetComponent<DynamitePoint>().IsActivated() && exploded == false)
            {
                Destroy(dynamite);
                source.PlayOneShot(explosionSound, 0.7f);
                source.PlayOneShot(rubbleSound, 0.7f);
                explosion.Play();
                foreach (GameObject rock in rocks)
                {
                    rock.GetComponent<Rigidbody>().isKinematic = false;
                    rock.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
                    rock.GetComponent<Rigidbody>().AddForce(new Vector3(0, 15000, 7000));
                }
                pillar.SetActive(true);
                pillar.transform.DOScale(new Vector3(0.4f, 0.4f, 0.4f), 0.5f).SetEase(Ease.OutBack);
                cam.transform.DOShakePosition(2, 1);
                bouncingBack = false;
                exploded = true;
            }
            activated = true;



            
        }

    }
}
