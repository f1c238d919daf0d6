/*
 * Reacts to a ball sitting in the hole's trigger by removing the ball, playing both sounds,
 * sliding the flag along its local Z by tweenValue over tweenSpeed seconds and shaking the pole. A
 * secretStarter hole then reports the completion to the GameManager-tagged GameManagerWorld and
 * calls the canvas's SaveGame level-select routine. Any other hole instead stops its ball spawner
 * and launches a pillar. The activated flag makes either path run only once.
 */
using DG.Tweening;
using UnityEngine;


//!!!!! ---- THIS SCRIPT IS ATTACHED TO EVERY GOLF HOLE ---- !!!!!


public class GolfHole : MonoBehaviour
{
    //References to the manager
    private GameManagerWorld manager;
    private GameObject managerObject;

    [SerializeField]
    private GameObject pillar;
    [SerializeField]
    private GameObject flag;
    [SerializeField]
    private GameObject flagPole;
    [SerializeField]
    private GameObject canvas;
    [SerializeField]
    private float tweenValue;
    [SerializeField]
    private float tweenSpeed;


    [SerializeField]
    private GameObject spawner;

    //Audio
    private AudioSource source;
    [SerializeField]
    private AudioClip completeSound;
    [SerializeField]
    private AudioClip correctSound;

    //particles
    [SerializeField]
    private ParticleSystem confetti;

    private bool activated;

    [SerializeField]
    private bool secretStarter;

    // Start is called before the first frame update
    void Start()
    {
        source = gameObject.GetComponent<AudioSource>();
        // Start must find an object tagged GameManager that has a GameManagerWorld component,
        // because the secretStarter path calls into that manager.
        managerObject = GameObject.FindGameObjectWithTag("GameManager");
        manager = managerObject.GetComponent<GameManagerWorld>();  
    }

    //When a ball enters the hole animations are played to show that it worked
    private void OnTriggerStay(Collider col)
    {
        // The ball is matched by object name, and GolfBall sets its name from its objectName field
        // in Awake, so a ball only counts when that field is "GolfBall". OnTriggerStay fires on
        // every physics step while the ball overlaps, so activated is what limits the reaction to
        // one run.
        if (col.gameObject.name == "GolfBall" && !activated && secretStarter)
        {
            Destroy(col.gameObject);
            source.PlayOneShot(completeSound, 0.5f);
            source.PlayOneShot(correctSound, 0.7f);
            flag.transform.DOLocalMoveZ(tweenValue,tweenSpeed);
            flagPole.transform.DOShakeRotation(1, 30, 10, 30);
            confetti.Play();
            manager.SetCompletedGolfCounter(1);
            manager.SetGolfLevels(true);
            canvas.GetComponent<SaveGame>().ButtonLevelSelect();
            
            activated = true;
        }
        else if(col.gameObject.name == "GolfBall" && !activated && !secretStarter)
        {
            // -- Turns golfball into pillar


            if (spawner)
                spawner.GetComponent<BallSpawner>().SetCantSpawn();
            Destroy(col.gameObject);
            source.PlayOneShot(completeSound, 0.5f);
            source.PlayOneShot(correctSound, 0.7f);

            flag.transform.DOLocalMoveZ(tweenValue, tweenSpeed);
            flagPole.transform.DOShakeRotation(1, 30, 10, 30);
            pillar.SetActive(true);
            pillar.transform.DOScale(new Vector3(0.4f,0.4f,0.4f), 0.5f).SetEase(Ease.OutBack);
            pillar.GetComponent<Rigidbody>().AddForce(4000, 10000, 0);

            confetti.Play();

            activated = true;
        }
    }
}
