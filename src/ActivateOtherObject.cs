/*
 * Keeps a counter that other code raises through CounterPlus, which also plays a sound, and lowers
 * through CounterMin. When the count equals the target, it fires a one-time completion on another
 * object's SecretActivate component and plays a completion sound. Start caches the AudioSource
 * that both sounds use. In replace mode the target object is enabled and this object disables
 * itself.
 */
using UnityEngine;
using DG.Tweening;

public class ActivateOtherObject : MonoBehaviour
{
    AudioSource source;
    [Header("Normal Parameters")]
    public int activateCounter;
    [SerializeField]
    int neededToActivate;
    [SerializeField]
    GameObject gObject;
    bool activated;
    [SerializeField]
    AudioClip plusClip;
    [SerializeField]
    AudioClip completeClip;
    [Header("Special parameters")]
    [SerializeField]
    GameObject unblockObject;
    [SerializeField]
    bool needsActivasion;
    [SerializeField]
    bool replace;
    GameObject managerObject;
    GameManagerWorld manager;
    // Start is called before the first frame update
    void Start()
    {
        managerObject = GameObject.FindGameObjectWithTag("GameManager");
        manager = managerObject.GetComponent<GameManagerWorld>();
        source = this.GetComponent<AudioSource>();
    }

    void FixedUpdate()
    {
        // The check is exact equality, so a count that passes the target, for example 3 when 2 are
        // needed, never triggers. The activated flag keeps the completion to a single firing.
        if (activateCounter == neededToActivate && !activated && !needsActivasion)
        {
            gObject.GetComponent<SecretActivate>().activateReveal();
            source.PlayOneShot(completeClip, 0.7f);
            activated = true;
            //unblock
            if (unblockObject && unblockObject.GetComponent<SecretActivate>().isRevealed())
            {
                unblockObject.GetComponent<SecretActivate>().reset();
            }
        }
        else if (activateCounter == neededToActivate && !activated && needsActivasion && replace)
        {
            gObject.SetActive(true);
            source.PlayOneShot(completeClip, 0.7f);
            gObject.GetComponent<SecretActivate>().activateReveal();
            activated = true;
            // Disabling this object also stops its FixedUpdate from running.
            this.gameObject.SetActive(false);
        }
    }

    public void CounterPlus()
    {
        activateCounter++;
        //play plus sound
        source.PlayOneShot(plusClip, 0.7f);
    }

    public void CounterMin()
    {
        // This guard keeps the counter from going below zero. No sound is played on a decrement.
        if (activateCounter > 0)
        {
            activateCounter--;
        }
    }
}
