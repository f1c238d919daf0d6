/*
 * Rings a gong when the drum stick enters its trigger, with the clip and volume chosen by
 * ScaleObject size 0, 1 or 2. The sound flag blocks repeat hits until gongTimer runs out. A size-2
 * hit also shakes the camera and sets activateDragon. Update then swaps the sleeping dragon for
 * the awake one once gongTimer has fallen to 1.5.
 */
using UnityEngine;
using DG.Tweening;

public class DragonGong : MonoBehaviour
{
    [SerializeField] private AudioClip gongNoise;
    [SerializeField] private AudioClip loudGong;

    [SerializeField] private bool big;
    [SerializeField] private bool med;
    [SerializeField] private bool small;

    private bool activated;
    private bool sound;

    //Gong objects
    [SerializeField] private GameObject gong;
    [SerializeField] private GameObject dragonAwake;
    [SerializeField] private GameObject dragonAsleep;
    [SerializeField] private GameObject cam;

    [SerializeField] private GameObject drumStick;

    private float gongTimer;
    private bool activateDragon;

    /// <summary>
    /// gongTimer counts down in physics steps, and once it is at or below zero, sound clears so the
    /// next hit can ring again.
    /// </summary>
    private void FixedUpdate()
    {
        if(gongTimer >= 0f)
        {
            gongTimer -= Time.deltaTime;
        }

        if (gongTimer <= 0f)
        {
            sound = false;
        }
    }
    private void Update()
    {
        // A hit sets gongTimer to 2.1, so the swap happens about 0.6 s later, after the swing has
        // started; clearing activateDragon makes it run once per flag.
        if(activateDragon == true && gongTimer <= 1.5f)
        {
            dragonAsleep.SetActive(false);
            dragonAwake.SetActive(true);
            activateDragon = false;
        }
    }

    private void OnTriggerEnter(Collider col)
    {
        //Small Gong
        if (col.gameObject == drumStick)
        {
            if (gameObject.GetComponent<ScaleObject>().GetSize() == 0 && sound == false)
            {
                //Play the gong audio
                gameObject.GetComponent<AudioSource>().Stop();
                // Stop cuts any clip still playing before the new one-shot starts; the volume
                // rises with size from 0.2 to 0.5 to 0.8.
                gameObject.GetComponent<AudioSource>().PlayOneShot(gongNoise, 0.2f);
                if(gongTimer <= 0f)
                {
                    gong.transform.DOPunchRotation(new Vector3(5, 0, 0), 2f, 2, 1f);
                    gongTimer = 2.1f;
                }
                sound = true;
            }
            //Same with medium and large but more audio and higher shake value
            else if (gameObject.GetComponent<ScaleObject>().GetSize() == 1 && sound == false)
            {
                gameObject.GetComponent<AudioSource>().Stop();
                gameObject.GetComponent<AudioSource>().PlayOneShot(gongNoise, 0.5f);
                if (gongTimer <= 0f)
                {
                    gong.transform.DOPunchRotation(new Vector3(5, 0, 0), 2f, 2, 1f);
                    gongTimer = 2.1f;
                }
                sound = true;
            }
            else if (gameObject.GetComponent<ScaleObject>().GetSize() == 2 && sound == false)
            {
                gameObject.GetComponent<AudioSource>().Stop();
                gameObject.GetComponent<AudioSource>().PlayOneShot(loudGong, 0.8f);
                if (gongTimer <= 0f)
                {
                    gong.transform.DOPunchRotation(new Vector3(5, 0, 0), 2f, 2, 1f);
                    // Only the size-2 hit shakes the camera, for 2 seconds at strength 1, with
                    // vibrato 10 and randomness 90.
                    cam.transform.DOShakePosition(2, 1, 10, 90, false, true);
                    gongTimer = 2.1f;
                }
                if(activated == false)
                {
                    activateDragon = true;
                }
                sound = true;
            }
        }
    }
}
