using DG.Tweening;
using UnityEngine;


//!!!!! ---- THIS SCRIPT IS ATTACHED TO EVERY GOLF BALL ---- !!!!!


public class GolfBall : MonoBehaviour
{
    //References to the manager
    private BallSpawner spawner;

    [SerializeField]
    private string spawnerName = "SpawnLocation";
    private GameObject spawnerObject;

    //Audio
    private AudioSource source;
    [SerializeField]
    private AudioClip golfBallSound;
    [SerializeField]
    private AudioClip spawnSound;

    [SerializeField]
    private bool destroyOnHit;

    [SerializeField]
    private string objectName;
    [SerializeField]
    private float normalSize;
    [SerializeField]
    private bool secretGolfBall;

    //Objects golfball needs to find
    private GameObject objects;
    private GameObject layer;
    [SerializeField]
    private string layerName;

    private bool marked;

    /// <summary>
    /// Setup runs in Awake so the name and spawner are set the moment the spawner instantiates the
    /// ball.
    /// </summary>
    private void Awake()
    {
        //Little animation to simulate the ball spawning
        gameObject.transform.DOScale(new Vector3(normalSize, normalSize, normalSize), 0.3f).SetEase(Ease.OutBack);
        // Renamed so GolfHole can find the ball by name, since instantiation adds "(Clone)".
        gameObject.name = objectName;


        //Find manager and golf ball comesponents
        spawnerObject = GameObject.Find(spawnerName);
        // Finds the spawner by name; two objects of that name give whichever one is found first.
        spawner = spawnerObject.GetComponent<BallSpawner>();
        source = gameObject.GetComponent<AudioSource>();
        source.PlayOneShot(spawnSound, 0.7f);
        layer = GameObject.Find(layerName);

        objects = GameObject.Find("Objects");
    }

    private void OnCollisionEnter(Collision col)
    {
        //When the ball hits the ground it needs to despawn to make the next one appear
       
        if (col.gameObject.name == "BottomLayer" && !marked || col.gameObject.tag == "BottomLayer" && !marked)
        {
            gameObject.transform.DOScale(new Vector3(0.01f, 0.01f, 0.01f), 0.5f);
            spawner.SetSpawned();
            // The 0.5 second delay lets the shrink tween finish.
            Destroy(gameObject, 0.5f);
            marked = true;

            
        }

        //If the destroy on hit bool is checked the ball needs to despawn without spawning a new one
        if (destroyOnHit && col.gameObject.layer == 9)
        {
            gameObject.transform.DOScale(new Vector3(0.01f, 0.01f, 0.01f), 0.5f);
            spawner.SetSpawned();
            Destroy(gameObject, 0.5f);
        }
        //Check if the ball touches ground or wall layer and then play the sound of a ball hitting the ground
        if(col.gameObject.layer == 12 || col.gameObject.layer == 9)
        {
            source.PlayOneShot(golfBallSound, 0.7f);
        }
    }

    /// <summary>
    /// Leaving the layer trigger moves the ball back under the Objects root.
    /// </summary>
    private void OnTriggerExit(Collider col)
    {
        //If the ball is no longereither the objects layer or the boat it turns back to the objects mother gameobject
        if (col.gameObject == layer)
        {
            gameObject.transform.parent = objects.transform;
        }
    }


    //Function for secret level
    public void RespawnBall()
    {
        gameObject.transform.DOScale(new Vector3(0.01f, 0.01f, 0.01f), 0.5f);
        spawner.SetSpawned();
        Destroy(gameObject, 0.5f);
        gameObject.GetComponent<Collider>().enabled = false;
        marked = true;
    }

}
