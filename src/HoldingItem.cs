/*
 * Grows the item to the serialized size with a spawn sound when this object's ScaleObject reports
 * size 2. It shrinks the item to 0.1 when the size is 1 or lower. The up and down flags make each
 * change fire once; after the item reports being picked up, neither branch runs again.
 */
using UnityEngine;
using DG.Tweening;

public class HoldingItem : MonoBehaviour
{
    [SerializeField] GameObject item;
    [SerializeField] float size;

    AudioSource source;
    [SerializeField] AudioClip spawnSound;

    bool up;
    bool down;
    bool pickedUp;

    void Start()
    {
        source = gameObject.GetComponent<AudioSource>();
    }

    void Update()
    {
        if (gameObject.GetComponent<ScaleObject>().GetSize() == 2 &&
            !up && !pickedUp)
        {

            // DOKill stops any unfinished grow or shrink tween, so two scale tweens never compete
            // on the item.
            item.transform.DOKill();
            item.transform.DOScale(new Vector3(size, size, size), 0.3f).SetEase(Ease.OutBack);
            source.PlayOneShot(spawnSound);
            down = false;
            up = true;
        }
        else if (gameObject.GetComponent<ScaleObject>().GetSize() <= 1 &&
                 !down && !pickedUp)
        {
            item.transform.DOKill();
            item.transform.DOScale(new Vector3(0.1f, 0.1f, 0.1f), 0.4f);
            up = false;
            down = true;
        }

        if (item.GetComponent<ScaleObject>().isPickedUp())
        {
            pickedUp = true;
        }
    }
}
