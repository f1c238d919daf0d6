using UnityEngine;
using DG.Tweening;

//Sun tree and moon tree should have fixed size in Hand, important, no Two-Object Interactions at this place, just Get-Direct-Size
public class Boat : MonoBehaviour
{
    //Access Sun and moon sizes
    [SerializeField]
    private GameObject sun;
    [SerializeField]
    private GameObject moon;

    //Points for the Lerp Effect
    [SerializeField]
    private GameObject startPoint;
    [SerializeField]
    private GameObject point1;
    [SerializeField]
    private GameObject point2;
    [SerializeField]
    private GameObject endPoint;
    [SerializeField]
    private GameObject closedCrate;
    [SerializeField]
    private GameObject openCrate;

    //0: Not Started, 1: Sun move, 2 Moon move once, 3 Moon move second time, 4 End
    [SerializeField]
    private int completeCounter;

    //To prevent resetting while moving Boat in chest (counter also 4 then, but Scale 0.003f)
    [SerializeField]
    private bool started;

    private int moveCounter;

    //Boat hitting water
    [SerializeField]
    private AudioClip splashSound;
    //Self source
    private AudioSource source;

    private void Start()
    {
        source = this.gameObject.GetComponent<AudioSource>();
    }

    // Only move forward when suns/moons should interact, reset if size is set to 0
    void Update()
    {
        //Not Needed in cutscenes algorithm, but nice to have, so boat gets teleported there and does not start above groundlevel
        this.gameObject.transform.DOMoveY(startPoint.transform.position.y, 0);

        //Start boat when sun is activated
        if (sun.GetComponent<ScaleObject>().GetSize() >= 1 && completeCounter == 0 && !started)
        {
            //P.s.: To replay game, scale again
            //All about DG commands: https://gamedevbeginner.com/how-to-use-dotween-in-unity-beginners-guide/ (different tween types, pause & kill commands)
            this.gameObject.transform.DOKill(false);
            //splash sound
            source.PlayOneShot(splashSound, 0.4f);
            //Scale back to smaller size because can also start after being in the chest and resetting there (and then bigger)
            this.gameObject.transform.DOScale(new Vector3(0.3f, 0.5f, 0.4f), 0.3f);
            this.gameObject.transform.DOMoveY(startPoint.transform.position.y, 0);
            this.gameObject.transform.DOLocalRotate(new Vector3(0.0f, 42.0f, 0.0f), 0);
            this.gameObject.transform.DOMove(new Vector3(startPoint.transform.position.x, startPoint.transform.position.y, startPoint.transform.position.z), 0.0f);
            // Counter steps: 1 at start, then point1, point2 and endPoint triggers raise it to 2,
            // 3 and 4.
            completeCounter = 1;
            started = true;
        }

        //Access second part, only if the moon can be scaled
        if (!moon.GetComponent<ScaleObject>().GetCantScale())
        {
            //Move Positions: Sun-Moon-Middle-Moon-End, Reset: 0, so remains at end position of the other part of the riddle
            if (completeCounter == 1 && moon.GetComponent<ScaleObject>().GetSize() == 0)
            {
                // These ifs test every frame while the counter waits, restarting the move each
                // frame until the trigger raises the counter.
                this.gameObject.transform.DOKill(false);
                //Scale back to smaller size because can also start after being in the chest and resetting there (and then bigger)
                this.gameObject.transform.DOScale(new Vector3(0.3f, 0.5f, 0.4f), 0.3f);
                this.gameObject.transform.DOMoveY(startPoint.transform.position.y, 0);
                this.gameObject.transform.DOMove(new Vector3(point1.transform.position.x, point1.transform.position.y, point1.transform.position.z), 1.0f);
            }

            if (completeCounter == 2 && moon.GetComponent<ScaleObject>().GetSize() == 2)
            {
                this.gameObject.transform.DOKill(false);
                //Scale back to smaller size because can also start after being in the chest and resetting there (and then bigger)
                this.gameObject.transform.DOScale(new Vector3(0.3f, 0.5f, 0.4f), 0.3f);
                this.gameObject.transform.DOMoveY(startPoint.transform.position.y, 0);
                this.gameObject.transform.DOMove(new Vector3(point2.transform.position.x, point2.transform.position.y, point2.transform.position.z), 1.0f);
            }

            //Including rotation directly
            if (completeCounter == 3 && moon.GetComponent<ScaleObject>().GetSize() == 0)
            {
                this.gameObject.transform.DOKill(false);
                //Scale back to smaller size because can also start after being in the chest and resetting there (and then bigger)
                this.gameObject.transform.DOScale(new Vector3(0.3f, 0.5f, 0.4f), 0.3f);
                this.gameObject.transform.DOMoveY(startPoint.transform.position.y, 0);
                this.gameObject.transform.DOMove(new Vector3(endPoint.transform.position.x, endPoint.transform.position.y, endPoint.transform.position.z), 1.0f);
                this.gameObject.transform.DOLocalRotate(new Vector3(0.0f, -48.0f, 0.0f), 0.1f);
            }

            //Change crate when either success or failing
            if (completeCounter == 4 && moon.GetComponent<ScaleObject>().GetSize() == 2)
            {
                closedCrate.SetActive(false);
                openCrate.SetActive(true);
            }
            else if (completeCounter == 4 && moon.GetComponent<ScaleObject>().GetSize() <= 1)
            {
                closedCrate.SetActive(true);
                openCrate.SetActive(false);
            }
        }

        //Reset when the sun is scaled to small after starting
        if (sun.GetComponent<ScaleObject>().GetSize() == 0 && started)
        {
            ResetBoat();
        }
    }

    //Method to reset boat (Boat.cs)
    public void ResetBoat()
    {
        this.gameObject.transform.DOKill(false);
        completeCounter = 0;
        // Shrunk to near zero rather than disabled, so the object and its triggers stay active.
        this.gameObject.transform.DOScale(new Vector3(0.001f, 0.001f, 0.001f), 0.3f);
        this.gameObject.transform.DOMove(new Vector3(startPoint.transform.position.x, startPoint.transform.position.y, startPoint.transform.position.z), 0);
        this.gameObject.transform.DOLocalRotate(new Vector3(0.0f, 42.0f, 0.0f), 0);
        closedCrate.SetActive(true);
        openCrate.SetActive(false);
        // Clearing started lets the sun start the boat again.
        started = false;
    }

    //Goal collider
    private void OnTriggerEnter(Collider col)
    {
        //Counter to increase state when reaching each point
        if (col.gameObject == point1)
        {
            // Each trigger sets the counter directly, so reaching a point sets that stage
            // regardless of the order.
            completeCounter = 2;
        }
        if (col.gameObject == point2)
        {
            completeCounter = 3;
        }
        if (col.gameObject == endPoint)
        {
            completeCounter = 4;
        }
        //Reset when colliding with the ResetPoint collider
        if (col.gameObject.name == "ResetPoint")
        {
            ResetBoat();
        }
    }
}
