/*
 * Shows one of up to three form objects according to this object's ScaleObject size, checked every
 * frame: size 0 shows form1, 1 shows form2 and 2 shows form3. Other components can replace the
 * forms through the ChangeForm methods, and the next Update uses the new references. At the big
 * size, the object can also be locked against scaling, selection and pickup, and further form
 * changes can be stopped.
 */
using UnityEngine;
using DG.Tweening;

public class ObjectChangeWithSize : MonoBehaviour
{
    GameObject gObject;
    /// <summary>
    /// Once cantChange is true, every branch of Update is skipped and the current form stays fixed.
    /// Nothing in this class clears it.
    /// </summary>
    bool setShape, cantChange;
    [Header("Basic Parameters")]
    [SerializeField]
    GameObject form1;
    [SerializeField]
    GameObject form2, form3;
    [Header("Special Parameters")]
    [SerializeField]
    bool hasInside;
    [SerializeField]
    bool lockOnBig;
    [SerializeField]
    bool stopChanging;

    void Start()
    {
        // Update reads the size through this cached reference to the object itself.
        gObject = this.gameObject;
    }

    // Update is called once per frame
    void Update()
    {
        if (gObject.GetComponent<ScaleObject>().GetSize() == 0 && !cantChange)
        {
            // Each form is optional. Missing forms are skipped, so objects with fewer than three
            // forms still work.
            if (form1)
            {
                form1.SetActive(true);
            }
            if (form2)
            {
                form2.SetActive(false);
            }
            if (form3)
            {
                form3.SetActive(false);
            }
        }
        else if (gObject.GetComponent<ScaleObject>().GetSize() == 1 && !cantChange)
        {
            if (form1)
            {
                form1.SetActive(false);
            }
            if (form2)
            {
                form2.SetActive(true);
            }
            if (form3)
            {
                form3.SetActive(false);
            }
        }
        else if (gObject.GetComponent<ScaleObject>().GetSize() == 2 && !cantChange)
        {
            if (form1)
            {
                form1.SetActive(false);
            }
            if (form2)
            {
                form2.SetActive(false);
            }
            if (form3)
            {
                form3.SetActive(true);
                // The lock and the freeze run only when form3 exists. They repeat every frame at
                // size 2 until cantChange is set.
                if (lockOnBig)
                {
                    this.gameObject.GetComponent<ScaleObject>().cantScaleSet();
                    this.gameObject.GetComponent<ScaleObject>().CantSelectSet();
                    this.gameObject.GetComponent<ScaleObject>().CanNotPickUpSet();
                }
                if (stopChanging)
                {
                    cantChange = true;
                }
            }
        }
    }

    /// <summary>
    /// Returns a serialized flag that this class does not use itself.
    /// </summary>
    public bool ObjectHasInside()
    {
        return hasInside;
    }

    public void ChangeForm1(GameObject newForm)
    {
        form1 = newForm;
    }

    public void ChangeForm2(GameObject newForm)
    {
        form2 = newForm;
    }

    public void ChangeForm3(GameObject newForm)
    {
        form3 = newForm;
    }
}
