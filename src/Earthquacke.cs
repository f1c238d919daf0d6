using UnityEngine;
using DG.Tweening;

//Earthquake Script for Bush Scene, overall mechanics: Nail hits the ground twice, screen shakes, then the tree collapses and the wall breaks
public class Earthquacke : MonoBehaviour
{
    [SerializeField]
    private GameObject nail;

    //Camera for the screen shake
    [SerializeField]
    private GameObject cam;

    //Wall in front of you that turns broken in update after earthquake has hit second time
    [SerializeField]
    private GameObject solidWall;
    [SerializeField]
    private GameObject brokenWall;
    
    //Tree to collapse
    [SerializeField]
    private GameObject tree;

    //Sounds and particles of the hits
    [SerializeField]
    private AudioClip hittingSound;
    [SerializeField]
    private AudioClip breakingSound;
    [SerializeField]
    private ParticleSystem breakingParticles;
    [SerializeField]
    private ParticleSystem groundParticles;

    //To count Earthquacke hits
    private int checkCounter;

    //Ensures that transform only runs once
    private bool done;

    //Delay until the wall breaks after the second hit
    private float timer = 1.0f;

    private void FixedUpdate()
    {
        // Counts down about one second after the second hit, then the wall swaps once.
        if (checkCounter == 2 && timer <= 1)
        {
            timer -= Time.deltaTime;
        }

        if (timer <= 0 && !done)
        {
            solidWall.SetActive(false);
            brokenWall.SetActive(true);
            done = true;
        }
    }

    //Called when object's Nail (the other object) collides with object
    private void OnTriggerEnter(Collider col)
    {
        //First touch (and ground shake)
        if (col.gameObject == nail && this.gameObject.GetComponent<ScaleObject>().GetSize() == 2 && !this.gameObject.GetComponent<ScaleObject>().isPickedUp() && checkCounter == 0)
        {
            //Feedback: Nail hit the ground sound
            this.gameObject.GetComponent<AudioSource>().PlayOneShot(hittingSound, 0.7f);
            this.gameObject.GetComponent<AudioSource>().PlayOneShot(breakingSound, 0.7f);
            breakingParticles.Play();
            //Nail sink into ground again
            nail.transform.DOLocalMoveY(-2.5f, 0.2f);

            //Screen Shake - Character rotation/flipping still possible
            cam.transform.DOPunchPosition(new Vector3(0.6f, 0.6f, 0.6f), 0.6f, 10, 1.0f, false);

            //Count when touched, because other script also need collision enter, but should effectively differ
            checkCounter = 1;
            // Return so the same trigger cannot also pass the second hit's check once the counter
            // is 1.
            return;
        }

        //2nd Part: Earthquake for rock will collapse, also needs shake effect
        if (col.gameObject == nail && this.gameObject.GetComponent<ScaleObject>().GetSize() == 2 && !this.gameObject.GetComponent<ScaleObject>().isPickedUp() && checkCounter == 1)
        {
            //Feedback: Nail hit the ground sound
            this.gameObject.GetComponent<AudioSource>().PlayOneShot(hittingSound, 0.7f);
            this.gameObject.GetComponent<AudioSource>().PlayOneShot(breakingSound, 0.7f);
            breakingParticles.Play();
            groundParticles.Play();
            //Nail sink into ground again (reached ground height by now further)
            nail.transform.DOLocalMoveY(-3.0f, 0.2f);

            //Screen Shake - Character rotation/flipping still possible
            cam.transform.DOPunchPosition(new Vector3(1.5f, 1.5f, 1.5f), 3.0f, 10, 1.0f, false);
            nail.GetComponent<AudioSource>().Play();

            //Collapse
            tree.GetComponent<Rigidbody>().isKinematic = false;
            tree.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
            // A single push in default force mode, so it is this large to tip the tree.
            tree.GetComponent<Rigidbody>().AddForce(new Vector3(10000.0f, 1000.0f, 10000.0f));
            // The counter at 2 starts the wall-break timer in FixedUpdate and ignores further nail
            // contacts.
            checkCounter = 2;
        }
    }
}
