/*
 * Animates a cow being lifted by a UFO. While the held UFO is at size 2 and its beam touches the
 * cow, the cow tweens toward a point and shrinks, mooing at most every 1.5 seconds. Leaving the
 * beam or dropping the UFO tweens it back to the ground. Touching the object named CowPoint while
 * the UFO is held spawns a pillar at the UFO and removes the cow.
 */
using UnityEngine;
using DG.Tweening;

public class Cow : MonoBehaviour
{
    [SerializeField] GameObject beam;
    [SerializeField] GameObject ufo;
    [SerializeField] GameObject transformPoint;
    [SerializeField] GameObject pillar;
    [SerializeField] GameObject groundPoint;
    AudioSource source;
    [SerializeField] AudioClip cowSound;
    float timer;
    bool activated;

    // Start is called before the first frame update
    void Start()
    {
        source = gameObject.GetComponent<AudioSource>();
    }

    void FixedUpdate()
    {
        // The timer never rises above 1.5, so it keeps counting down every physics step; a moo is
        // allowed once it reaches zero.
        if (timer <= 1.5f)
        {
            timer -= Time.deltaTime;
        }

        if (!ufo.GetComponent<ScaleObject>().isPickedUp())
        {
            transform.DOKill();
            transform.DOMove(groundPoint.transform.position, 0.5f);
            transform.DOScale(new Vector3(1, 1, 1), 0.5f).SetEase(Ease.OutBack);
            exit = true;
        }
    }

    private void OnTriggerEnter(Collider col)
    {
        if (col.gameObject == beam && ufo.GetComponent<ScaleObject>().GetSize() == 2 && ufo.GetComponent<ScaleObject>().isPickedUp())
        {
            transform.DOKill();
        }
    }

    bool exit = true;

    private void OnTriggerStay(Collider col)
    {
        if (col.gameObject == beam && ufo.GetComponent<ScaleObject>().GetSize() == 2 && ufo.GetComponent<ScaleObject>().isPickedUp())
        {
            
            transform.DOMove(transformPoint.transform.position, 2);
            transform.DOScale(new Vector3(0.1f, 0.1f, 0.1f), 2);

            // Both the elapsed timer and exit are needed, so staying in the beam gives one moo
            // until exit is set again by leaving the beam or releasing the UFO.
            if (timer <= 0 && exit == true)
            {
                source.PlayOneShot(cowSound, 0.7f);
                timer = 1.5f;
                exit = false;
            }
        }

        if (col.gameObject.name == "CowPoint" && !activated && ufo.GetComponent<ScaleObject>().isPickedUp())
        {
            Instantiate(pillar, ufo.transform.position, pillar.transform.rotation);
            Destroy(gameObject, 0.1f);
            activated = true;
        }

    }

    private void OnTriggerExit(Collider col)
    {
       
            transform.DOKill();
            transform.DOMove(groundPoint.transform.position, 0.5f);
            transform.DOScale(new Vector3(1, 1, 1), 0.5f).SetEase(Ease.OutBack);
            exit = true;
        
    }

}
