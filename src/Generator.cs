/*
 * Collects charges from the battery sockets. When the third charge arrives, it locks its own
 * scaling and selection, slides the door open, plays sounds, shakes the moving part and starts a
 * 27-second countdown. During the countdown the charge blocks switch off one by one, and at the
 * end scaling and selection are unlocked again. Separately, on every physics step, the registered
 * batteries are hidden while the generator is below size 2 and shown again at size 2.
 */
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
public class Generator : MonoBehaviour
{
    [SerializeField]
    int charge;

    [SerializeField]
    GameObject door;
    [SerializeField]
    float tweenAmount;
    [SerializeField]
    float tweenDuration = 2;
    [SerializeField]
    float resetAmount;

    AudioSource source;
    [SerializeField]
    AudioClip doorSound;
    [SerializeField]
    AudioClip generatorSound;

    [SerializeField]
    GameObject chargeBlock1;
    [SerializeField]
    GameObject chargeBlock2;
    [SerializeField]
    GameObject chargeBlock3;

    [SerializeField]
    List<GameObject> batteries;

    [SerializeField]
    GameObject movingPart;

    [SerializeField]
    ParticleSystem dust;

    float generatorTimer;

    bool activated;
    bool ended;

    void Start()
    {
        source = gameObject.GetComponent<AudioSource>();
    }

    void FixedUpdate()
    {
        // The check runs every physics step, so activated keeps the opening sequence to a single
        // run.
        if(charge == 3)
        {
            if (!activated)
            {
                gameObject.GetComponent<ScaleObject>().cantScaleSet();
                gameObject.GetComponent<ScaleObject>().CantSelectSet();
                door.transform.DOLocalMoveZ(tweenAmount, tweenDuration);
                source.PlayOneShot(generatorSound, 0.3f);
                source.PlayOneShot(doorSound, 0.8f);
                movingPart.transform.DOPunchScale(new Vector3(0.05f, 0.05f, 0.05f), 30, 10, 1f);
                // Counted down in FixedUpdate. Block 3 turns off at 20 (7 seconds in), block 2 at
                // 12 (15 seconds in), and block 1 at 0 (27 seconds in).
                generatorTimer = 27;
                dust.Play();
                activated = true;
            }
        }

        if(generatorTimer >= 0)
        {
            if (activated)
            {
                generatorTimer -= Time.deltaTime;

                if (generatorTimer <= 20)
                {
                    chargeBlock3.SetActive(false);
                    if (generatorTimer <= 12)
                    {
                        chargeBlock2.SetActive(false);
                        if (generatorTimer <= 0)
                        {
                            // The ended flag is needed because the timer can still be at or above
                            // 0 when it reaches this check. It makes the final unlock run only
                            // once.
                            if (!ended)
                            {
                                chargeBlock1.SetActive(false);
                                gameObject.GetComponent<ScaleObject>().canScaleSet();
                                gameObject.GetComponent<ScaleObject>().CanSelect();
                                ended = true;
                            }
                        }
                    }
                }

            }
        }

        // Sizes above 2 fall through both branches and leave the batteries as they are.
        if (gameObject.GetComponent<ScaleObject>().GetSize() < 2)
        {
            if (batteries.Count > 0)
            {
                foreach (GameObject i in batteries)
                {
                    i.SetActive(false);
                }
            }
        }
        else if (gameObject.GetComponent<ScaleObject>().GetSize() == 2)
        {
            if (batteries.Count > 0)
            {
                foreach (GameObject i in batteries)
                {
                    i.SetActive(true);
                }
            }
        }

        
    }

    public void ChargeGenerator()
    {
        charge++;
    }

    public void AddBatteries(GameObject newBattery)
    {
        batteries.Add(newBattery);
    }
}
