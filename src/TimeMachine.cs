/*
 * Applies one of four time states, set through SetTime by the conduit slots. A state is applied
 * only after SetActivatedFalse re-arms the machine. On the next FixedUpdate the current time is
 * applied once: it swaps the ground material, changes the music on the GameManager's AudioSource,
 * switches particle groups, and tweens the time objects. Time 0 shrinks all three time objects and
 * drops them to y 0. Times 1 to 3 grow only the matching object to scale 5 at y 1.5. Any other
 * time leaves everything unchanged.
 */
using UnityEngine;
using DG.Tweening;
using DG.Tweening.Core;
using DG.Tweening.Plugins.Options;

public class TimeMachine : MonoBehaviour
{
    GameManagerWorld manager;
    GameObject managerObject;

    [SerializeField]
    private GameObject time1;

    [SerializeField]
    private GameObject time2;

    [SerializeField]
    private GameObject time3;

    [SerializeField]
    private GameObject time1Particles;

    [SerializeField]
    GameObject time2Particles;

    [SerializeField]
    GameObject time3Particles;
    [SerializeField]
    GameObject PortalParticles;

    GameObject currentTime;

    [SerializeField]
    GameObject ground;

    [SerializeField]
    Material ground0;

    [SerializeField]
    Material ground1;

    [SerializeField]
    Material ground2;

    [SerializeField]
    Material ground3;

    [SerializeField]
    int time;
    float timer;

    AudioSource source;
    [SerializeField]
    AudioClip open;
    [SerializeField]
    AudioClip close;
    [SerializeField]
    AudioClip portalAmbient;
    [SerializeField]
    AudioClip ambient1;
    [SerializeField]
    AudioClip ambient2;
    [SerializeField]
    AudioClip ambient3;

    [SerializeField]
    ParticleSystem openParticles;
    [SerializeField]
    ParticleSystem closeParticles;

    /// <summary>
    /// Starts true, so the serialized starting time is not applied until another script calls
    /// SetActivatedFalse.
    /// </summary>
    bool activated = true;

    /// <summary>
    /// These flags record the state that was last applied. Re-arming with the same time does
    /// nothing and leaves activated false, so a later SetTime takes effect without another
    /// SetActivatedFalse.
    /// </summary>
    bool one;
    bool two;
    bool three;
    bool zero;

    // Start is called before the first frame update
    void Start()
    {
        source = gameObject.GetComponent<AudioSource>();

        // Requires an object tagged "GameManager" that has a GameManagerWorld. Its AudioSource
        // plays the ambient music for each state.
        managerObject = GameObject.FindGameObjectWithTag("GameManager");
        manager = managerObject.GetComponent<GameManagerWorld>();
    }

    void FixedUpdate()
    {
        if (timer >= 0)
        {

            timer -= Time.deltaTime;
        }

        if (!activated)
        {
            if (time == 0)
            {
                if (!zero)
                {
                    ground.GetComponent<Renderer>().material = ground0;
                    managerObject.GetComponent<AudioSource>().clip = portalAmbient;
                    managerObject.GetComponent<AudioSource>().Play();
                    PortalParticles.SetActive(true);
                    time1Particles.SetActive(false);
                    time2Particles.SetActive(false);
                    time3Particles.SetActive(false);
                    // Stops any grow or shrink tweens still running, so the shrink below does not
                    // compete with them.
                    time1.transform.DOKill();
                    time2.transform.DOKill();
                    time3.transform.DOKill();

                    source.PlayOneShot(close, 0.3f);
                    closeParticles.Play();


                    time1.transform.DOScale(new Vector3(0.01f, 0.01f, 0.01f), 0.2f);
                    time1.transform.DOMoveY(0, 0.2f);

                    time2.transform.DOScale(new Vector3(0.01f, 0.01f, 0.01f), 0.2f);
                    time2.transform.DOMoveY(0, 0.2f);

                    time3.transform.DOScale(new Vector3(0.01f, 0.01f, 0.01f), 0.2f);
                    time3.transform.DOMoveY(0, 0.2f);

                    one = false;
                    two = false;
                    three = false;
                    zero = true;

                    activated = true;

                }
            }
            else if (time == 1)
            {
                // Only the time1 object is tweened here. Going straight from 2 or 3 to 1 leaves
                // the other objects as they are, because only time 0 shrinks all of them.
                if (!one)
                {
                    ground.GetComponent<Renderer>().material = ground1;
                    managerObject.GetComponent<AudioSource>().clip = ambient1;

                    managerObject.GetComponent<AudioSource>().Play();
                    PortalParticles.SetActive(false);
                    time1Particles.SetActive(true);
                    time2Particles.SetActive(false);
                    time3Particles.SetActive(false);
                    time1.transform.DOKill();
                    time1.transform.DOScale(new Vector3(5f, 5f, 5f), 0.4f).SetEase(Ease.OutSine);
                    time1.transform.DOMoveY(1.5f, 0.3f);

                    zero = false;
                    two = false;
                    three = false;
                    one = true;

                    activated = true;
                }
            }
            else if (time == 2)
            {
                if (!two)
                {
                    ground.GetComponent<Renderer>().material = ground2;
                    managerObject.GetComponent<AudioSource>().clip = ambient2;
                    managerObject.GetComponent<AudioSource>().Play();
                    PortalParticles.SetActive(false);
                    time1Particles.SetActive(false);
                    time2Particles.SetActive(true);
                    time3Particles.SetActive(false);
                    time2.transform.DOKill();
                    time2.transform.DOScale(new Vector3(5f, 5f, 5f), 0.4f).SetEase(Ease.OutSine);
                    time2.transform.DOMoveY(1.5f, 0.3f);

                    zero = false;
                    one = false;
                    three = false;
                    two = true;

                    activated = true;
                }
            }
            else if (time == 3)
            {
                if (!three)
                {
                    ground.GetComponent<Renderer>().material = ground3;
                    managerObject.GetComponent<AudioSource>().clip = ambient3;
                    managerObject.GetComponent<AudioSource>().Play();
                    PortalParticles.SetActive(false);
                    time1Particles.SetActive(false);
                    time2Particles.SetActive(false);
                    time3Particles.SetActive(true);
                    time3.transform.DOKill();
                    time3.transform.DOScale(new Vector3(5f, 5f, 5f), 0.4f).SetEase(Ease.OutSine);
                    time3.transform.DOMoveY(1.5f, 0.3f);

                    zero = false;
                    one = false;
                    two = false;
                    
                    three = true;
                    activated = true;
                }
            }
        }
        
    }

    /// <summary>
    /// Only stores the value; FixedUpdate acts on it once SetActivatedFalse has been called.
    /// </summary>
    public void SetTime(int newTime)
    {
        time = newTime;
    }

    public void SetActivatedFalse()
    {
        activated = false;
    }

    public int GetTime()
    {
        return time;
    }
}
