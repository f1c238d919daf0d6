using UnityEngine;
using DG.Tweening;

public class Horn : MonoBehaviour
{
    [SerializeField]
    private AudioClip horn;
    [SerializeField]
    private GameObject cam;
    [SerializeField]
    private bool needScreenShake;
    //To ensure sound is only played once when changing size
    [SerializeField]
    private bool small;
    private bool med;
    private bool big;
    //To call delay after screen shake
    private float shakeTimer;


    /// <summary>
    /// Each size flag is set on entry and the other two cleared, so a sound plays once per size
    /// change, not every step.
    /// </summary>
    private void FixedUpdate()
    {
        //Count down the delay after a screen shake
        if (shakeTimer >= 0)
        {
            // The timer keeps falling to just below zero and then stops, so a shake is allowed
            // again 2.2 seconds after the last one.
            shakeTimer -= Time.deltaTime;
        }

        //Ask for size that horn is at now
        if (this.gameObject.GetComponent<ScaleObject>().GetSize() == 0 && !small)
        {
            //Only current sound has to be played
            this.gameObject.GetComponent<AudioSource>().Stop();
            // Volume rises with size: 0.1 small, 0.25 medium, 0.5 big.
            this.gameObject.GetComponent<AudioSource>().PlayOneShot(horn, 0.1f);
            small = true;
            med = false;
            big = false;


        }
        else if (this.gameObject.GetComponent<ScaleObject>().GetSize() == 1 && !med)
        {
            //Only current sound has to be played
            this.gameObject.GetComponent<AudioSource>().Stop();
            this.gameObject.GetComponent<AudioSource>().PlayOneShot(horn, 0.25f);
            small = false;
            med = true;
            big = false;
        }
        else if (this.gameObject.GetComponent<ScaleObject>().GetSize() == 2 && !big)
        {
            this.gameObject.GetComponent<AudioSource>().Stop();
            this.gameObject.GetComponent<AudioSource>().PlayOneShot(horn, 0.5f);
            // Only the big size can shake the camera, and never twice within 2.2 seconds.
            if (needScreenShake && shakeTimer <= 0)
            {
                cam.transform.DOPunchPosition(new Vector3(1.0f, 1.0f, 1.0f), 1.0f, 10, 1.0f, false);
                shakeTimer = 2.2f;
            }
            small = false;
            med = false;
            big = true;
        }
    }
}
