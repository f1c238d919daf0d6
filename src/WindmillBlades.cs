/*
 * Runs the windmill animation only while the clouds' ScaleObject is at size 2. In that state it
 * sets the Animator's Active flag, plus a speed and power level from this object's own size: size
 * 0 gives speed 1 and power 1, size 1 gives 1.5 and 2, and size 2 gives 2 and 3. The first time
 * the blades reach size 1 or 2 under full clouds, the stop light pops in with a spawn sound, along
 * with both lights when light1 is assigned. Clouds below size 2 stop the animation, and
 * GetPowerLvl then returns 0.
 */
using UnityEngine;
using DG.Tweening;

public class WindmillBlades : MonoBehaviour
{
    Animator anim;
    [SerializeField] GameObject windmill;
    [SerializeField] GameObject clouds;
    [SerializeField] GameObject stopLight;
    [SerializeField] GameObject light1;
    [SerializeField] GameObject light2;

    /// <summary>
    /// Example: clouds at 2 and blades at 1 give powerLvl 2; dropping the clouds to 1 resets it to
    /// 0 on the next frame, even though the blades keep their size.
    /// </summary>
    int powerLvl;

    bool activated;
    AudioSource source;
    [SerializeField] AudioClip spawnSound;

    void Start()
    {
        // The Animator is taken from the windmill object, so the speed and Active flag set below
        // act on the windmill.
        anim = windmill.GetComponent<Animator>();
        source = gameObject.GetComponent<AudioSource>();
    }


    void Update()
    {
        if (clouds.GetComponent<ScaleObject>().GetSize() == 2)
        {
            anim.SetBool("Active", true);
            if (gameObject.GetComponent<ScaleObject>().GetSize() == 0)
            {
                anim.speed = 1;
                powerLvl = 1;
            }
            else if (gameObject.GetComponent<ScaleObject>().GetSize() == 1)
            {
                anim.speed = 1.5f;
                powerLvl = 2;
                if (!activated)
                {
                    // Only light1 is checked; light2 is used along with it without a check of its
                    // own.
                    if (light1 != null)
                    {
                        stopLight.SetActive(true);
                        stopLight.transform.DOScale(new Vector3(3, 3, 3), 0.3f).SetEase(Ease.OutBack);
                        light1.SetActive(true);
                        light1.transform.DOScale(new Vector3(2, 2, 2), 0.3f).SetEase(Ease.OutBack);
                        light2.SetActive(true);
                        light2.transform.DOScale(new Vector3(2, 2, 2), 0.3f).SetEase(Ease.OutBack);
                        source.PlayOneShot(spawnSound, 0.7f);
                        activated = true;
                    }
                    else
                    {
                        stopLight.SetActive(true);
                        stopLight.transform.DOScale(new Vector3(3, 3, 3), 0.3f).SetEase(Ease.OutBack);
                        source.PlayOneShot(spawnSound, 0.7f);
                        activated = true;
                    }
                }
            }
            else if (gameObject.GetComponent<ScaleObject>().GetSize() == 2)
            {
                anim.speed = 2;
                powerLvl = 3;
                // This is the same one-time reveal as at size 1. Whichever size comes first shows
                // the lights, and activated is never cleared in this class, so they don't pop in
                // again.
                if (!activated)
                {
                    if (light1 != null)
                    {
                        stopLight.SetActive(true);
                        stopLight.transform.DOScale(new Vector3(3, 3, 3), 0.3f).SetEase(Ease.OutBack);
                        light1.SetActive(true);
                        light1.transform.DOScale(new Vector3(2, 2, 2), 0.3f).SetEase(Ease.OutBack);
                        light2.SetActive(true);
                        light2.transform.DOScale(new Vector3(2, 2, 2), 0.3f).SetEase(Ease.OutBack);
                        source.PlayOneShot(spawnSound, 0.7f);
                        activated = true;
                    }
                    else
                    {
                        stopLight.SetActive(true);
                        stopLight.transform.DOScale(new Vector3(3, 3, 3), 0.3f).SetEase(Ease.OutBack);
                        source.PlayOneShot(spawnSound, 0.7f);
                        activated = true;
                    }
                }
            }
        }
        else if (clouds.GetComponent<ScaleObject>().GetSize() < 2)
        {
            anim.SetBool("Active", false);
            // powerLvl drops to 0 here, but the last anim.speed is left as it was.
            powerLvl = 0;
        }
    }

    public int GetPowerLvl()
    {
        return powerLvl;
    }
}
