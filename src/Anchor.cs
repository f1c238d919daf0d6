/*
 * Moves this object up or down to one of three local heights, chosen by the size index from the
 * linked object's ScaleObject, and plays a bubble sound on each move. The one/two/three flags
 * record the height that was last applied, so each size change starts the one-second tween only
 * once.
 */
using UnityEngine;
using DG.Tweening;

public class Anchor : MonoBehaviour
{
    [SerializeField]
    GameObject anchor;
    [SerializeField]
    float small;
    [SerializeField]
    float med;
    [SerializeField]
    float big;

    AudioSource source;
    [SerializeField]
    AudioClip bubbleBurst;

    [SerializeField]
    ParticleSystem bubbles;

    /// <summary>
    /// Starts true, so an initial size of 0 triggers nothing. The first move happens only when the
    /// size changes to 1 or 2. Sizes other than 0, 1 and 2 leave the object where it is.
    /// </summary>
    bool one = true;
    bool two;
    bool three;
    void Start()
    {
        source = gameObject.GetComponent<AudioSource>();
    }

    void Update()
    {
        if (anchor.GetComponent<ScaleObject>().GetSize() == 0)
        {
            if (!one)
            {
                source.PlayOneShot(bubbleBurst, 0.7f);
                transform.DOLocalMoveY(small, 1f);
                one = true;
                two = false;
                three = false;
            }
        }
        else if (anchor.GetComponent<ScaleObject>().GetSize() == 1)
        {
            if (!two)
            {
                source.PlayOneShot(bubbleBurst, 0.7f);
                transform.DOLocalMoveY(med, 1f);
                one = false;
                two = true;
                three = false;
            }
        }
        else if (anchor.GetComponent<ScaleObject>().GetSize() == 2)
        {
            if (!three)
            {
                source.PlayOneShot(bubbleBurst, 0.7f);
                transform.DOLocalMoveY(big, 1f);
                one = false;
                two = false;
                three = true;
            }
        }
    }
}
