/*
 * Once a collider named "Blade" enters the trigger, starts a 5 s timer. About 1 s later, it swaps
 * the normal model for the sliced one and shrinks both halves over 4 s. If hasPillar is set, it
 * also activates, scales and launches pumpkinPillar with a sound. At 0 it destroys this object,
 * and sliced, pillarJump and activated each keep their step to one run.
 */
using UnityEngine;
using DG.Tweening;

public class SlicedPumpkin : MonoBehaviour
{
    [SerializeField] private GameObject slicedPumpkin;
    [SerializeField] private GameObject normalPumpkin;
    [SerializeField] private GameObject half1;
    [SerializeField] private GameObject half2;
    [SerializeField] private GameObject pumpkinPillar;

    [SerializeField] private AudioClip spawnSound;
    private AudioSource source;

    [SerializeField] private bool hasPillar;
    private float timer = 0f;

    private bool activated;
    private bool pillarJump;
    private bool sliced;


    private void Start()
    {
        source = gameObject.GetComponent<AudioSource>();
    }

    private void FixedUpdate()
    {
        // Before any slice, the timer sits just below zero, so sliced, not the timer, keeps both
        // blocks from running early.
        if(timer >= 0f)
        {
            timer -= Time.deltaTime;
        }

        //Pillar spawn
        if (timer <= 4f && sliced == true && pillarJump == false)
        {
            slicedPumpkin.SetActive(true);
            normalPumpkin.SetActive(false);
            half1.transform.DOScale(new Vector3(0.01f, 0.01f, 0.01f), 4f);
            half2.transform.DOScale(new Vector3(0.01f, 0.01f, 0.01f), 4f);

            if (hasPillar)
            {
                pumpkinPillar.SetActive(true);
                source.PlayOneShot(spawnSound, 0.7f);
                // The OutBack ease overshoots 0.4 before settling on it.
                pumpkinPillar.transform.DOScale(new Vector3(0.4f, 0.4f, 0.4f), 0.5f).SetEase(Ease.OutBack);
                pumpkinPillar.GetComponent<Rigidbody>().AddForce(new Vector3(0f, 25000, 0f));
            }
            pillarJump = true;
        }

        //Reset the assets
        if(timer <= 0f && activated == false && sliced == true)
        {
            Destroy(gameObject);
            activated = true;
        }
    }

    //If the blade collides with it, start the timer
    private void OnTriggerEnter(Collider col)
    {
        if(col.gameObject.name == "Blade" && sliced == false)
        {
            timer = 5f;
            sliced = true;
        }
    }
}
