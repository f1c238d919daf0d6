/*
 * Shrinks a penguin and disables this object's collider when something enters its trigger, then
 * moves the penguin back to a start point after a half-second countdown. Reset arms the respawning
 * flag and spawntimer, and Update acts on them.
 */
using UnityEngine;
using DG.Tweening;
public class Penguin : MonoBehaviour
{
    [SerializeField] GameObject startLocation;
    [SerializeField] GameObject penguin;
    [SerializeField] AudioClip penguinSound;

    [SerializeField] AudioClip respawnSound;

    bool respawning = false;

    float spawntimer;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if(spawntimer >= 0)
        {
            spawntimer -= Time.deltaTime;
        }

        // Runs once per Reset, because clearing respawning stops repeats while the timer stays at
        // or below zero.
        if(spawntimer <= 0 && respawning)
        {
            // Stops any tweens still running on the penguin before new ones start.
            penguin.transform.DOKill(); // stop


            gameObject.GetComponent<AudioSource>().PlayOneShot(respawnSound, 0.7f); // play sound

            penguin.transform.position = startLocation.transform.position;
            penguin.transform.DOLocalRotate(new Vector3(0f, 42f, 0f), 0f, RotateMode.Fast);
            penguin.transform.DOScale(new Vector3(0.80f, 0.60f, 0.60f), 0.2f).SetEase(Ease.OutBack);
            gameObject.GetComponent<Collider>().enabled = true;
            respawning = false;
        }
    }

    void OnTriggerEnter(Collider col)
    {
        Reset();
    }

    public void Reset()
    {
        // Keeps the trigger from firing again until the respawn turns the collider back on.
        gameObject.GetComponent<Collider>().enabled = false;
        gameObject.GetComponent<AudioSource>().PlayOneShot(penguinSound, 0.5f); // play sound


        penguin.transform.DOScale(new Vector3(0.01f, 0.01f, 0.01f), 0.2f);
        spawntimer = 0.5f; // wait before spawning


        respawning = true;
    }
}
