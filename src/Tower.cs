/*
 * Tilts two tower parts according to the sizes of two scaffolding objects. Scaffolding sizes 2, 1
 * and 0 rotate this transform to smallRot, medRot and bigRot on X, with Y fixed at 42. The second
 * scaffolding rotates rotpoint2 the same way, with Y fixed at 180. Size 1 or 0 counts as fallen
 * and sets fall1 or fall2. While one part has fallen, the other part ignores size changes until
 * the fallen part is back at size 2. The per-part flags make each tween start once per change.
 */
using UnityEngine;
using DG.Tweening;

public class Tower : MonoBehaviour
{
    [SerializeField]
    GameObject scaffolding;

    [SerializeField]
    GameObject scaffolding2;

    [SerializeField]
    GameObject rotpoint2;

    
    [SerializeField]
    float smallRot;
    [SerializeField]
    float medRot;
    [SerializeField]
    float bigRot;

    
    [SerializeField]
    float smallRot2;
    [SerializeField]
    float medRot2;
    [SerializeField]
    float bigRot2;

    AudioSource source;
    [SerializeField]
    AudioClip towerSlideSound;

    /// <summary>
    /// All flags start false, so on the first Update both parts tween to their current sizes unless
    /// the interlock blocks one of them.
    /// </summary>
    bool one;
    bool two;
    bool three;

    bool fall1;
    bool fall2;

    bool one2;
    bool two2;
    bool three2;

    void Start()
    {
        source = gameObject.GetComponent<AudioSource>();
    }

    // Update is called once per frame
    void Update()
    {
        // Unity's object test, false when the field is unassigned or destroyed. Only the first
        // part is guarded this way.
        if (scaffolding)
        {
            if (scaffolding.GetComponent<ScaleObject>().GetSize() == 2)
            {
                if (!one)
                {
                    // When blocked, the one/two/three flags are left unchanged. As soon as fall2
                    // clears, the next Update applies the current size. For example: scaffolding2
                    // goes to 1, then scaffolding goes to 0 and nothing moves; then scaffolding2
                    // returns to 2, and on the next frame this transform rotates to bigRot.
                    if (!fall2)
                    {
                        fall1 = false;
                        transform.DOLocalRotate(new Vector3(smallRot, 42, 0f), 0.3f);
                        two = false;
                        three = false;
                        one = true;
                    }
                }
            }
            else if (scaffolding.GetComponent<ScaleObject>().GetSize() == 1)
            {
                if (!two)
                {
                    if (!fall2)
                    {
                        fall1 = true;
                        transform.DOLocalRotate(new Vector3(medRot, 42, 0f), 0.3f);
                        one = false;
                        three = false;
                        two = true;
                    }
                }
            }
            else if (scaffolding.GetComponent<ScaleObject>().GetSize() == 0)
            {
                if (!three)
                {
                    if (!fall2)
                    {
                        fall1 = true;
                        transform.DOLocalRotate(new Vector3(bigRot, 42, 0f), 0.3f);
                        two = false;
                        one = false;
                        three = true;
                    }
                }
            }
        }

        if (scaffolding2.GetComponent<ScaleObject>().GetSize() == 2)
        {
            if (!one2)
            {
                // The first part runs earlier in the same Update, so a fall there blocks this part
                // within the same frame. For example, if scaffolding starts at size 1 or 0,
                // rotpoint2 does not move on the first frame.
                if (!fall1)
                {
                    fall2 = false;
                    rotpoint2.transform.DOLocalRotate(new Vector3(smallRot2, 180, 0f), 0.3f);
                    two2 = false;
                    three2 = false;
                    one2 = true;
                }
            }
        }
        else if (scaffolding2.GetComponent<ScaleObject>().GetSize() == 1)
        {
            if (!two2)
            {
                if (!fall1)
                {
                    fall2 = true;
                    rotpoint2.transform.DOLocalRotate(new Vector3(medRot2, 180, 0f), 0.3f);
                    one2 = false;
                    three2 = false;
                    two2 = true;
                }
            }
        }
        else if (scaffolding2.GetComponent<ScaleObject>().GetSize() == 0)
        {
            if (!three2)
            {
                if (!fall1)
                {
                    fall2 = true;
                    rotpoint2.transform.DOLocalRotate(new Vector3(bigRot2, 180, 0f), 0.3f);
                    two2 = false;
                    one2 = false;
                    three2 = true;
                }
            }
        }
    }
}
