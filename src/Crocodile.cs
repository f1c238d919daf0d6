/*
 * Opens the crocodile's jaws and shows a pillar when the boat has entered this trigger and the
 * fishing line is at size 2. It closes the jaws and hides the pillar when the line is at size 1 or
 * below. Update checks the line's size every frame, and PillarActive and PillarDeactivate do the
 * showing and hiding.
 */
using DG.Tweening;
using UnityEngine;

public class Crocodile : MonoBehaviour
{

    [SerializeField] private GameObject crocodile;
    [SerializeField] private GameObject boat;
    [SerializeField] private GameObject fishingLine;

    [SerializeField] private GameObject pillar;

    private bool active, opening, pillarScale;

    /// <summary>
    /// open and closed make PillarActive and PillarDeactivate each act once per change instead of
    /// every frame.
    /// </summary>
    private bool open, closed;

    private float timer;

    private AudioSource source;
    [SerializeField] private AudioClip crocodileSound;
    // Start is called before the first frame update
    void Start()
    {
        source = gameObject.GetComponent<AudioSource>();
    }

    // Update is called once per frame
    void Update()
    {
        // The timer only runs down while the jaws are opening, so the pillar appears about 0.2 s
        // after each opening starts.
        if (timer >= 0f && opening)
        {
            timer -= Time.deltaTime;
        }

        if(pillar.GetComponent<ScaleObject>().isPickedUp())
        {
            // Once the pillar has been picked up, pillarScale stays false until the boat enters
            // again, so the crocodile stops showing or hiding it.
            pillarScale = false;
        }

        if (active && fishingLine.GetComponent<ScaleObject>().GetSize() <= 1)
        {
            opening = false;
            timer = 0.2f;
            crocodile.GetComponent<Animator>().SetBool("Open", false);
            PillarDeactivate();
        }
        else if (active && fishingLine.GetComponent<ScaleObject>().GetSize() == 2)
        {
            opening = true;
            crocodile.GetComponent<Animator>().SetBool("Open", true);
            if (timer <= 0f)
            {

                PillarActive();
            }


        }

    }

    private void OnTriggerEnter(Collider col)
    {
        if (col.gameObject == boat)
        {
            timer = 0.2f;
            active = true;
            pillarScale = true;
        }

    }

    public void PillarActive()
    {
        if (pillarScale && !open)
        {
            source.PlayOneShot(crocodileSound, 0.4f);
            pillar.transform.DOKill();
            pillar.SetActive(true);
            pillar.transform.DOScale(new Vector3(0.2856118f, 0.1524804f, -0.1978861f), 0.3f);
            closed = false;
            open = true;
        }
    }

    public void PillarDeactivate()
    {
        if(pillarScale && !closed)
        {
            pillar.transform.DOKill();
            pillar.SetActive(false);
            // A zero-length tween snaps the pillar to a tiny scale, so the next PillarActive grows
            // it from nearly nothing.
            pillar.transform.DOScale(new Vector3(0.001f, 0.001f, 0.001f), 0);
            open = false;
            closed = true;
        }
    }
}
