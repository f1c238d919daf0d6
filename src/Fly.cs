using DG.Tweening;
using UnityEngine;

//Fly touching the tentacle activates the pillar, the alien and the tentacles
public class Fly : MonoBehaviour
{
    //Dust to fly
    [SerializeField]
    private GameObject dust;
    //Fly to end
    [SerializeField]
    private GameObject flyPoint;
    //Need tentacle information, touching it will deactivate stuff (or activate new stuff)
    [SerializeField]
    private GameObject tentacle;
    //Fakepillar to deactivate, instead all other models show up
    [SerializeField]
    private GameObject fakepillar;

    //Objects to Show up after effect has ended
    [SerializeField]
    private GameObject pillar;
    [SerializeField]
    private GameObject fly;
    //For SFX and VFX:
    [SerializeField]
    private AudioClip whooshSound;
    [SerializeField]
    private AudioClip flySound;
    //Alien to call when the tentacle is touched
    [SerializeField]
    private GameObject alien;
    //All the planet scene tentacles
    [SerializeField]
    private GameObject[] tentacles;

    //Run particle effects only once, not all the time when below conditions are fulfilled
    private bool activated;
    //Count down until fly flies away, 0.5f hard coded
    private float timer = 0.5f;

    private void FixedUpdate()
    {
        // Ticks only while the timer is at or below 0.5 and the fly has not left, starting once
        // the dust appears.
        if (dust.activeInHierarchy && !activated && timer <= 0.5f)
        {
            timer -= Time.deltaTime;
        }
    }

    //1. Once the dust is active and the timer has run out, fly to the fly point
    private void Update()
    {
        // Fires once, after about 0.5 seconds of active dust; the move takes 5 seconds, the turn
        // 0.2.
        if (dust.activeInHierarchy && !activated && timer <= 0)
        {
            this.gameObject.transform.DOMove(flyPoint.transform.position, 5.0f);
            this.gameObject.transform.DOLookAt(flyPoint.transform.position, 0.2f);
            activated = true;
        }
    }

    //2. Fly touches tentacle in onTriggerEnter
    private void OnTriggerEnter(Collider col)
    {
        // Only the tentacle assigned to this fly triggers the sequence.
        if (col.gameObject == tentacle)
        {
            //Shake the tentacle, punch style
            tentacle.transform.DOPunchRotation(new Vector3(0.0f, -80.0f, 0.0f), 1.0f, 10, 1);
            pillar.SetActive(true);
            pillar.GetComponent<AudioSource>().PlayOneShot(whooshSound, 1.0f);
            pillar.GetComponent<AudioSource>().PlayOneShot(flySound, 0.7f);
            fakepillar.SetActive(false);
            // This fly field is another object shown in place of this one, which is disabled
            // below.
            fly.SetActive(true);

            //Call the alien, then raise the tentacles above ground
            alien.GetComponent<Alien>().CallAlien();
            // This loop variable hides the tentacle field; inside it each raised tentacle is
            // meant.
            foreach (GameObject tentacle in tentacles)
            {
                tentacle.SetActive(true);
                // Each tentacle keeps its x and z and rises to world height 1.
                tentacle.transform.DOMove(new Vector3(tentacle.transform.position.x, 1.0f, tentacle.transform.position.z), 0.2f);
            }

            //Deactivate effect after it has ended
            this.gameObject.SetActive(false);
        }
    }
}
