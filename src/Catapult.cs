/*
 * Drives a repeating fire cycle through the Animator's firing flag. Once the flag is false, Update
 * waits two seconds and sets it true again, and only SetFiringFalse ends a shot. It also tracks
 * the ammo tagged CatapultAmmo so that FakeRockSpawn can shrink it away with a sound, and
 * LaunchRock spawns the rock prefab at the spawn point.
 */
using DG.Tweening;
using UnityEngine;

public class Catapult : MonoBehaviour
{
    Animator anim;
    [SerializeField] GameObject launchRock;

    AudioSource source;
    [SerializeField] GameObject catapult;
    [SerializeField]AudioClip spawnSound;
    [SerializeField] GameObject spawnPoint;
    Animation catapultAnim;

    bool activated = true;

    float timer ;
    GameObject currentAmmo;

    // Start is called before the first frame update
    void Start()
    {
        source = catapult.GetComponent<AudioSource>();
        anim = gameObject.GetComponent<Animator>();

    }

    // Update is called once per frame
    void Update()
    {
        // Re-found every frame, so SetCurrentAmmoNull clears it only until the next Update.
        currentAmmo = GameObject.FindGameObjectWithTag("CatapultAmmo");
        

        // Example: firing goes false, so timer becomes 2 and activated false. About two seconds of
        // frames later, Animate sets firing true and activated true, and nothing more runs until
        // firing is false again.
        if (anim.GetBool("firing") == false && activated == true) {
            timer = 2f;
            activated = false;
        }

        if (timer >= 0 &&  activated == false)
        {
            timer -= Time.deltaTime;
        }
        if (timer <= 0 && activated == false)
        {
            Animate();
            activated = true;
        }
    }

    public void Animate() {

        anim.SetBool("firing", true);

    }

    public void SetFiringFalse() {
        anim.SetBool("firing", false);
    }

    public void FakeRockSpawn() {

        if (currentAmmo != null) {
            currentAmmo.transform.DOScale(new Vector3(0.01f, 0.01f, 0.01f), 0.05f);
            Destroy(currentAmmo, 0.05f);
        }

        source.PlayOneShot(spawnSound);

    }

    public void SetCurrentAmmoNull() {
        currentAmmo = null ;
    }
    public void LaunchRock() {
        
        GameObject thisAmmo = Instantiate(launchRock, spawnPoint.transform.position, spawnPoint.transform.rotation);
        
    }
}
