/*
 * Sets up and retires a catapult projectile. Awake renames the object to objectName so that Castle
 * can recognise it. It finds the catapult and its ScaleObject by fixed names and, unless bounce is
 * set, tweens the projectile to Point1, Point2 or Point3 according to the catapult's size.
 * FixedUpdate shrinks and destroys it four seconds after spawning, and collisions on layer 9 end
 * it sooner.
 */
using DG.Tweening;
using UnityEngine;

public class CatapultAmmo : MonoBehaviour
{
    BallSpawner spawner;
    GameObject spawnerObject;

    AudioSource source;
    [SerializeField] AudioClip rockSound;

    [SerializeField] string objectName;
    [SerializeField] string stallName;
    GameObject catapultRot;
    GameObject catapultObj;
    Catapult catapult;
    ScaleObject catapultSize;
    GameObject marketStall;

    GameObject point1;
    GameObject point2;
    GameObject point3;
    GameObject pointManager;
    public GameObject [] points;
    [SerializeField] string managerName;
    [SerializeField] float smallAmmoSpeed ;
    [SerializeField] float medAmmoSpeed ;
    [SerializeField] float bigAmmoSpeed ;

    [SerializeField] bool bounce;

    Animator anim;
    float destroyTimer = 4f;


    void Awake() {

        gameObject.name = objectName;
        source = gameObject.GetComponent<AudioSource>();

        catapultRot = GameObject.Find("Catapult_Rotator");
        catapultObj = GameObject.Find("Catapult");
        // Requires objects named Catapult_Rotator and Catapult in the scene; Find returns null
        // otherwise and these GetComponent calls fail.
        catapult = catapultRot.GetComponent<Catapult>();
        catapultSize = catapultObj.GetComponent<ScaleObject>();
        anim = catapultRot.GetComponent<Animator>();
        
        

        if (stallName != null) {
            marketStall = GameObject.Find(stallName);
            
        }

        

        if (managerName != null) {

            pointManager = GameObject.Find(managerName);
            points = pointManager.GetComponent<PointManager>().GetPoints();
        }
        

        // Picks the three targets by name. Entries with other names are ignored, and if two share
        // a name the later one wins.
        foreach (GameObject point in points)
        {
            if (point.name == "Point1") {
                point1 = point;
            }

            if (point.name == "Point2") {
                point2 = point;
            }

            if (point.name == "Point3") {
                point3 = point;
            }

        }



        
        if (bounce == false)
        {
            // Sizes 0, 1 and 2 map to Point1, Point2 and Point3, each with its own duration; for
            // example, a size-1 catapult moves the ammo to Point2 over medAmmoSpeed seconds. Other
            // sizes start no tween.
            switch (catapultSize.GetSize())
            {
                case 0:

                    transform.DOMove(new Vector3(point1.transform.position.x, point1.transform.position.y, point1.transform.position.z), smallAmmoSpeed);
                    break;
                case 1:

                    transform.DOMove(new Vector3(point2.transform.position.x, point2.transform.position.y, point2.transform.position.z), medAmmoSpeed);
                    break;
                case 2:

                    transform.DOMove(new Vector3(point3.transform.position.x, point3.transform.position.y, point3.transform.position.z), bigAmmoSpeed);
                    break;

            }
        }

        

        

        



    }

    private void FixedUpdate()
    {
        
        if (destroyTimer >= 0)
        {
            destroyTimer -= Time.deltaTime;
        }

        // Runs on every physics step from four seconds on. The 0.3-second shrink matches the
        // destroy delay, so the object vanishes as the tween ends.
        if (destroyTimer <= 0) {
            transform.DOScale(new Vector3(0.01f, 0.01f, 0.01f), 0.3f);
            
            Destroy(gameObject, 0.3f);

        }
        

    }

    void OnCollisionEnter(Collision col) {

        // A layer-9 hit ends the projectile after a 0.5-second shrink; a layer-12 hit only plays
        // the sound below.
        if (col.gameObject.layer == 9) {
            catapultRot.GetComponent<Catapult>().SetCurrentAmmoNull();
            transform.DOScale(new Vector3(0.01f, 0.01f, 0.01f), 0.5f);

            Destroy(gameObject, 0.5f);

        }

        if (col.gameObject.layer == 12 || col.gameObject.layer == 9)
        {
            source.PlayOneShot(rockSound, 0.7f);
        }


    }
}
