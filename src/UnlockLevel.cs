/*
 * Controls one level tile on the level select screen. Each frame it compares the manager's
 * progress with neededNumber. It either plays a delayed unlock (progress raised to UnlockedNumber,
 * animation, sounds, confetti, save) or, when progress is already past that point, shows the tile
 * unlocked at once. Regular levels use the completed level counter, secret levels use the
 * manager's set of secret numbers, and golf levels use the golf counter. All three paths share
 * timer and activated, so the tile unlocks only once per scene load.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class UnlockLevel : MonoBehaviour
{
    private GameManagerWorld manager;
    private GameObject managerObject;

    /// <summary>
    /// neededNumber is the progress value that triggers the unlock, and UnlockedNumber is written
    /// back once the unlock plays.
    /// </summary>
    [SerializeField] private int neededNumber;
    [SerializeField] private int UnlockedNumber;
    [SerializeField] private bool isSecret;
    [SerializeField] private bool isGolfLevel;
    [SerializeField] private GameObject notUnlocked;
    [SerializeField] private GameObject unlocked;
    [SerializeField] private Button playButton;
    /// <summary>
    /// This is the final uniform scale of the unlocked graphic.
    /// </summary>
    [SerializeField] private float bigValue = 1;

    private float timer;

    private AudioSource source;
    [SerializeField] private AudioClip growSound;
    [SerializeField] private AudioClip unlockSound;
    [SerializeField] private ParticleSystem confetti;

    [SerializeField] private Sprite play;

    private bool activated;

    // Start is called before the first frame update
    void Start()
    {
        managerObject = GameObject.FindGameObjectWithTag("GameManager");
        manager = managerObject.GetComponent<GameManagerWorld>();
        source = gameObject.GetComponent<AudioSource>();
        // The unlock effect plays about 1.5 seconds after the condition first holds.
        timer = 1.5f;
    }

    // Update is called once per frame
    void Update()
    {
        // A counter equal to neededNumber means the preceding level was just completed. With
        // counter 2, neededNumber 2 and UnlockedNumber 3, the tile unlocks after about 1.5 s and
        // the counter becomes 3; on later visits 3 > 2 takes the instant branch below.
        if (manager.GetCompletedLevelCounter() == neededNumber && !isSecret && !isGolfLevel)
        {
            // The timer starts at 1.5 and only decreases, so it counts down every frame while the
            // counter matches.
            if (timer <= 5)
            {
                timer -= Time.deltaTime;
            }
            if (timer <= 0 && !activated)
            {
                manager.SetCompletedLevelCounter(UnlockedNumber);
                notUnlocked.SetActive(false);
                unlocked.SetActive(true);
                unlocked.transform.DOScale(new Vector3(bigValue, bigValue, bigValue), 0.5f).SetEase(Ease.OutBack);
                source.PlayOneShot(growSound, 0.7f);
                source.PlayOneShot(unlockSound, 0.3f);
                confetti.Play();
                playButton.interactable = true;
                // The raised counter is saved right away, so the unlock is not replayed on the
                // next visit.
                manager.SaveCompleteLevelCounter();
                manager.SaveFoundPippinCounter();
                activated = true;
            }
        }
        else if (manager.GetCompletedLevelCounter() > neededNumber && !isSecret && !activated && !isGolfLevel)
        {
            notUnlocked.SetActive(false);
            unlocked.SetActive(true);
            unlocked.transform.DOScale(new Vector3(bigValue, bigValue, bigValue), 0f);
            playButton.interactable = true;
            activated = true;
        }

        if (isSecret)
        {
            // The secret path requires neededNumber to be in the secret set and UnlockedNumber not
            // yet in it. After the delay UnlockedNumber is added, so the next visit takes the
            // instant branch below.
            if (manager.GetSecrets().Contains(neededNumber) && !manager.GetSecrets().Contains(UnlockedNumber))
            {
                if (timer <= 5)
                {
                    timer -= Time.deltaTime;
                }
                if (timer <= 0 && !activated)
                {
                    manager.AddSecret(UnlockedNumber);
                    notUnlocked.SetActive(false);
                    unlocked.SetActive(true);
                    unlocked.transform.DOScale(new Vector3(bigValue, bigValue, bigValue), 0.5f).SetEase(Ease.OutBack);
                    source.PlayOneShot(growSound, 0.7f);
                    source.PlayOneShot(unlockSound, 0.3f);
                    confetti.Play();
                    playButton.interactable = true;
                    // The achievement is only attempted in Steam builds, through the
                    // SteamAchievements component on the GameManager object.
                    if (manager.GetSteamBuild() == true)
                    {
                        managerObject.GetComponent<SteamAchievements>().Ach3();
                    }
                    manager.SaveCompleteLevelCounter();
                    manager.SaveFoundPippinCounter();
                    activated = true;
                }
            }
            else if (manager.GetSecrets().Contains(UnlockedNumber) && !activated)
            {
                notUnlocked.SetActive(false);
                unlocked.SetActive(true);
                unlocked.transform.DOScale(new Vector3(bigValue, bigValue, bigValue), 0f);
                playButton.interactable = true;
                activated = true;
            }
        }

        if (isGolfLevel)
        {
            // This follows the same pattern as regular levels, using the golf counter and a
            // different achievement.
            if (manager.GetCompletedGolfCounter() == neededNumber)
            {
                if (timer <= 5)
                {
                    timer -= Time.deltaTime;
                }
                if (timer <= 0 && !activated)
                {
                    manager.SetCompletedGolfCounter(UnlockedNumber);
                    notUnlocked.SetActive(false);
                    unlocked.SetActive(true);
                    unlocked.transform.DOScale(new Vector3(bigValue, bigValue, bigValue), 0.5f).SetEase(Ease.OutBack);
                    source.PlayOneShot(growSound, 0.7f);
                    source.PlayOneShot(unlockSound, 0.3f);
                    confetti.Play();
                    playButton.interactable = true;
                    if (manager.GetSteamBuild() == true)
                    {
                        managerObject.GetComponent<SteamAchievements>().Ach4();
                    }
                    manager.SaveCompleteLevelCounter();
                    manager.SaveFoundPippinCounter();
                    activated = true;
                }
            }
            else if (manager.GetCompletedGolfCounter() > neededNumber && !activated)
            {
                notUnlocked.SetActive(false);
                unlocked.SetActive(true);
                unlocked.transform.DOScale(new Vector3(bigValue, bigValue, bigValue), 0f);
                playButton.interactable = true;
                activated = true;
            }
        }
    }
}
