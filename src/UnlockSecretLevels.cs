using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Counts down a timer from 3 seconds after load, plays a tortoise counter punch between 2 and 1.8
/// seconds, then unlocks the secret level button once the timer passes 0.
/// </summary>
public class UnlockSecretLevels : MonoBehaviour
{
    private GameManagerWorld manager;
    private GameObject managerObject;
    private int requiredTortoises;

    [SerializeField]
    private GameObject tortoiseCounter;

    private AudioSource source;
    [SerializeField]
    private AudioClip unlockSound;
    [SerializeField]
    private AudioClip toeter;

    /// <summary>
    /// Seconds since load, counted down in FixedUpdate; Update reads windows of this value, so
    /// changing the start shifts both stages.
    /// </summary>
    private float timer = 3;
    /// <summary>
    /// Guards the unlock stage so it runs at most once.
    /// </summary>
    private bool activated;
    /// <summary>
    /// Guards the counter animation, because the 2 to 1.8 window spans many frames.
    /// </summary>
    private bool done;


    // Start is called before the first frame update
    void Start()
    {
        //Set managers and boolean values
        managerObject = GameObject.FindGameObjectWithTag("GameManager");
        // Assumes one object tagged GameManager carrying GameManagerWorld; a missing tag throws
        // here.
        manager = managerObject.GetComponent<GameManagerWorld>();
        source = gameObject.GetComponent<AudioSource>();
        // Read once at start, so the requirement is fixed for the life of this scene.
        requiredTortoises = manager.GetNeededTortoises();
    }

    /// <summary>
    /// FixedUpdate uses the fixed step through Time.deltaTime, so the countdown follows physics
    /// time rather than the frame rate.
    /// </summary>
    private void FixedUpdate()
    {
        //Timer
        if(timer >= 0)
            timer -= Time.deltaTime;
    }

    // Update is called once per frame
    void Update()
    {
        //Start a few seconds after the scene is loaded 
        if(timer <= 2 && timer >= 1.8f)
        {
            //Check if the required tortoises are collected and the player hasn't unlocked any secrets yet
            if (manager.GetTortoises().Count >= requiredTortoises && manager.GetUnlockedSecrets() == 0 && !done)
            {
                //UI animation
                tortoiseCounter.transform.DOPunchRotation(new Vector3(0, 0, 20), 0.6f);
                // Both punches share the 0.6 second duration so they finish together.
                tortoiseCounter.transform.DOPunchScale(new Vector3(0.1f, 0.1f, 0.1f), 0.6f);
                source.PlayOneShot(unlockSound, 0.7f);

                // The SteamAchievements component is only looked up on Steam builds, so other
                // builds need not carry it.
                if (manager.GetSteamBuild())
                    managerObject.GetComponent<SteamAchievements>().Ach2();
               
                done = true;
            }
        }
        else if (timer <= 0)
        {
            // Same check as the first stage; GetUnlockedSecrets is set to 1 just below, so a later
            // scene load skips both stages.
            if (manager.GetTortoises().Count >= requiredTortoises && manager.GetUnlockedSecrets() == 0 && !activated)
            {
                //UI animation
                tortoiseCounter.SetActive(false);
                // Must be set before saving so the stored state already holds the unlock.
                manager.SetUnlockedSecrets(1);
                // The button is expected to start non-interactable in the scene and is opened only
                // here.
                gameObject.GetComponent<Button>().interactable = true;
                gameObject.transform.DOPunchRotation(new Vector3(0, 0, 30), 0.6f);
                gameObject.transform.DOPunchScale(new Vector3(0.3f, 0.3f, 0.3f), 0.6f);
                // Saves the counters right away so the unlock persists even if the player quits in
                // this scene.
                manager.SaveCompleteLevelCounter();
                manager.SaveFoundPippinCounter();
               
                //Play sound
                source.PlayOneShot(toeter, 0.3f);

                activated = true;
            }
        }
    }
}
