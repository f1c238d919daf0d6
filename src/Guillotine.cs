/*
 * Drops the blade when a "Jack 'O Lantern" child collider enters the trigger, with the blade
 * depth, button depth and volume set by pumpkin size. On entry it snaps the pumpkin to midpoint,
 * locks scaling and selection on both the guillotine and the pumpkin, disables this trigger and
 * starts a 1.5 s timer. At 0.5 s left, FixedUpdate lifts the blade and throws back a pumpkin of
 * size 0 or 1. At 0 it unlocks everything again.
 */
using System;
using UnityEngine;
using DG.Tweening;

public class Guillotine : MonoBehaviour
{
    //Object holders
    private GameObject pumpkin;
    [SerializeField] private GameObject midpoint;
    [SerializeField] private GameObject button;
    [SerializeField] private GameObject blade;
    [SerializeField] private GameObject bladeCollider;
    [SerializeField] private GameObject guillotine;

    //Checks
    private bool activated;
    /// <summary>
    /// bouncingBack marks a drop that is waiting for its lift, so the lift block runs once per
    /// drop.
    /// </summary>
    private bool bouncingBack;

    //timer
    private float timer = 0;

    //Sounds
    private AudioSource source;
    [SerializeField] private AudioClip buttonPress;
    [SerializeField] private AudioClip wrongSize;
    [SerializeField] private AudioClip swoosh;

    private void Start()
    {
        source = gameObject.GetComponent<AudioSource>();
    }

    private void FixedUpdate()
    {
        if(timer >= 0f)
        {
            timer -= Time.deltaTime;
        }

        // With the timer starting at 1.5, the lift fires about 1 s after the drop, and the
        // wrongSize clip plays here for every size, including 2.
        if(timer <= 0.5f && bouncingBack == true)
        {
            bladeCollider.SetActive(false);
            source.PlayOneShot(wrongSize, 0.7f);

            //If size is wrong, push the pumpkin
            if (pumpkin.GetComponent<ScaleObject>().GetSize() <= 1)
            {
                // Sizes 0 and 1 are thrown up and along world +Z, while a size-2 pumpkin stays
                // where it is.
                pumpkin.GetComponent<Rigidbody>().AddForce(new Vector3(0, 10000f, 8000f));
            }

            //Move the blade back up
            blade.transform.DOLocalMoveZ(5.5f, 0.2f);
            button.transform.DOLocalMoveZ(0.2f, 0.2f);
            activated = false;
            bouncingBack = false;
        }

        //Reset
        if(timer <= 0f && pumpkin != null)
        {
            // Once the timer is at or below zero and a pumpkin has entered, this block runs on
            // every physics step, re-enabling scaling, selection and the trigger each time.
            guillotine.GetComponent<ScaleObject>().canScaleSet();
            guillotine.GetComponent<ScaleObject>().CanSelect();
            gameObject.GetComponent<Collider>().enabled = true;

            //Unlock the pumpkin again if it was pushed back
            if (pumpkin.GetComponent<ScaleObject>().GetSize() <= 1)
            {
                // A size-2 pumpkin stays locked after its drop.
                pumpkin.GetComponent<ScaleObject>().canScaleSet();
                pumpkin.GetComponent<ScaleObject>().CanSelect();
            }
        }
    }

    private void OnTriggerEnter(Collider col)
    {
        //If it collides with the pumpkin
        if (col.gameObject.transform.parent != null && col.gameObject.transform.parent.gameObject.name == "Jack 'O Lantern")
        {
            // pumpkin is assigned before the branches, so their parent-equals-pumpkin tests always
            // hold, and only size and the activated flag pick the branch.
            pumpkin = col.gameObject.transform.parent.gameObject;


            //Small
            if (col.gameObject.transform.parent.gameObject == pumpkin && pumpkin.GetComponent<ScaleObject>().GetSize() == 0 && activated == false)
            {
                guillotine.GetComponent<ScaleObject>().cantScaleSet();
                guillotine.GetComponent<ScaleObject>().CantSelectSet();

                source.PlayOneShot(swoosh, 0.7f);
                source.PlayOneShot(buttonPress, 0.3f);
                col.gameObject.transform.parent.gameObject.transform.position = midpoint.transform.position;
                // Smaller pumpkins stop the blade higher: local Z 4.69 for size 0, 3.5 for size 1
                // and 2 for size 2, against the rest height of 5.5 that the lift returns to.
                blade.transform.DOLocalMoveZ(4.69f, 0.2f);
                button.transform.DOLocalMoveZ(0.1f, 0.2f);

                pumpkin.GetComponent<ScaleObject>().cantScaleSet();
                pumpkin.GetComponent<ScaleObject>().CantSelectSet();
                gameObject.GetComponent<Collider>().enabled = false;
                timer = 1.5f;
                bouncingBack = true;
                activated = true;
            }
            //Medium
            else if (col.gameObject.transform.parent.gameObject == pumpkin && pumpkin.GetComponent<ScaleObject>().GetSize() == 1 && activated == false)
            {
                guillotine.GetComponent<ScaleObject>().cantScaleSet();
                guillotine.GetComponent<ScaleObject>().CantSelectSet();

                source.PlayOneShot(swoosh, 0.7f);
                source.PlayOneShot(buttonPress, 0.5f);
                col.gameObject.transform.parent.gameObject.transform.position = midpoint.transform.position;
                blade.transform.DOLocalMoveZ(3.5f, 0.2f);
                button.transform.DOLocalMoveZ(0f, 0.2f);

                pumpkin.GetComponent<ScaleObject>().cantScaleSet();
                pumpkin.GetComponent<ScaleObject>().CantSelectSet();
                gameObject.GetComponent<Collider>().enabled = false;
                timer = 1.5f;
                bouncingBack = true;
                activated = true;
            }
            //Large
            else if (col.gameObject.transform.parent.gameObject == pumpkin && pumpkin.GetComponent<ScaleObject>().GetSize() == 2 && activated == false)
            {
                guillotine.GetComponent<ScaleObject>().cantScaleSet();
                guillotine.GetComponent<ScaleObject>().CantSelectSet();

                source.PlayOneShot(swoosh, 0.7f);
                source.PlayOneShot(buttonPress, 0.7f);
                col.gameObject.transform.parent.gameObject.transform.position = midpoint.transform.position;
                // bladeCollider is enabled only on a size-2 drop, and stays on for about 1 s until
                // the lift turns it off.
                bladeCollider.SetActive(true);
                blade.transform.DOLocalMoveZ(2f, 0.2f);
                button.transform.DOLocalMoveZ(-0.2f, 0.2f);

                pumpkin.GetComponent<ScaleObject>().cantScaleSet();
                pumpkin.GetComponent<ScaleObject>().CantSelectSet();
                gameObject.GetComponent<Collider>().enabled = false;
                timer = 1.5f;
                bouncingBack = true;
                activated = true;
            }
        }
    }
}
