/*
 * Spins this part at rotAmount and fades its sound to 0.4 while the parent UFO is held. After the
 * first pickup, release switches it to 100 degrees per second with the sound at 0.1.
 */
using UnityEngine;
using DG.Tweening;


public class UFORot : MonoBehaviour
{
    [SerializeField] float rotAmount;
    AudioSource source;
    bool active;

    void Start()
    {
        source = gameObject.GetComponent<AudioSource>();
    }

    void Update()
    {
        if (gameObject.transform.parent.gameObject.GetComponent<ScaleObject>().isPickedUp())
        {

            transform.Rotate(0, 0, rotAmount * Time.deltaTime);
            source.DOFade(0.4f, 1.5f);
            active = true;

        }
        else if(active)
        {
            source.DOFade(0.1f, 1.5f);
            transform.Rotate(0, 0, 100 * Time.deltaTime);
        }
    }
}
