/*
 * Runs one step of a sequence driven by the SmallMusicTemple counter, but only after the block is
 * locked in. When the counter reaches this block's order, the trapdoor opens. If the head then
 * scales to requiredSize, a half-second timer starts; when it ends, the counter goes up by one and
 * the flute punch and wind play once. Half a second after that, with the counter now above order,
 * the trapdoor closes and the block is done.
 */
using UnityEngine;
using DG.Tweening;

public class Noteblock : MonoBehaviour
{

    [SerializeField] bool active;
    [SerializeField] bool lockedIn;

    [SerializeField] bool first;
    [SerializeField] GameObject head;
    [SerializeField] GameObject flute;

    [SerializeField] GameObject trapdoorOpen;
    [SerializeField] GameObject trapdoorClosed;

    [SerializeField] ParticleSystem wind;
    [SerializeField] AudioClip windSound;
    [SerializeField] GameObject temple;
    [SerializeField] int requiredSize;
    [SerializeField] int order;
    [SerializeField] GameObject nextFlute;

    [SerializeField] AudioClip trapdoorSound;
    [SerializeField] AudioClip closeTrapdoorSound;
    AudioSource source;

    bool activated;
    bool madeSound;
    bool done;

    float timer;
    float closeTimer;

    void Start()
    {
        source = gameObject.GetComponent<AudioSource>();
    }


    void Update()
    {
        // closeTimer starts at 0 and counts down past zero; the close branch waits until it is at
        // or below 0 again.
        if (closeTimer >= 0)
        {
            closeTimer -= Time.deltaTime;
        }

        if (lockedIn)
        {
            // Example: with order 3, the trapdoor opens when the counter is 3 or more; after this
            // block adds one, the counter is 4, so order < counter lets the close branch run once
            // closeTimer runs out, and done keeps the trapdoor from reopening.
            if (order <= temple.GetComponent<SmallMusicTemple>().GetCounter() && active == false && !done)
            {
                trapdoorClosed.SetActive(false);
                trapdoorOpen.SetActive(true);
                trapdoorOpen.transform.DOPunchRotation(new Vector3(90, 0, 0), 0.3f);
                source.PlayOneShot(trapdoorSound, 0.4f);
                active = true;
            }
            else if (closeTimer <= 0 && order < temple.GetComponent<SmallMusicTemple>().GetCounter() && active == true)
            {
                trapdoorClosed.SetActive(true);
                trapdoorOpen.SetActive(false);
                trapdoorClosed.transform.DOPunchRotation(new Vector3(10, 0, 0), 0.3f);
                source.PlayOneShot(closeTrapdoorSound, 0.4f);
                done = true;
                active = false;
            }


            // activated is set only while the head is actively scaling into requiredSize. If the
            // head scales away before the 0.5 s timer ends, activated is cleared and the step
            // doesn't count.
            if (active == true && head.GetComponent<ScaleObject>().GetSize() == requiredSize && activated == false &&
                head.GetComponent<ScaleObject>().isScaling())
            {
                timer = 0.5f;
                activated = true;
            }
            else if (active == true && head.GetComponent<ScaleObject>().GetSize() != requiredSize &&
                     activated == true && head.GetComponent<ScaleObject>().isScaling())
            {
                activated = false;
            }


            if (timer >= 0)
            {
                timer -= Time.deltaTime;
            }

            // madeSound allows each block to raise the counter at most once.
            if (activated == true && timer <= 0 && madeSound == false)
            {
                temple.GetComponent<SmallMusicTemple>().AddCounter();
                flute.transform.DOPunchScale(new Vector3(0, 0.5f), 0.3f);
                source.PlayOneShot(windSound, 0.8f);
                wind.Play();
                closeTimer = 0.5f;
                madeSound = true;
            }
        }
    }

    /// <summary>
    /// Opens the step directly, without the trapdoor animation or sound.
    /// </summary>
    public void SetActive()
    {
        active = true;
    }

    public void SetLockedIn()
    {
        lockedIn = true;
    }
}
