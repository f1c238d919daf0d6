/*
 * Sets up an object on its first drag, on the first drag frame where neither activated nor
 * cantInteract is set. It stops tweens, moves the object to layer 11 under the object named
 * Objects and applies one-off rotation and size fixes set in the inspector. It then makes the
 * object scalable and marks it activated, so later drags do nothing here. Other scripts read its
 * size and activation and toggle interaction, and HammerValues arms fixes for the next activation.
 */
using UnityEngine;
using DG.Tweening;

public class PickUpObject : MonoBehaviour
{
    [SerializeField]
    float size;
    [SerializeField]
    int checkSize;
    [SerializeField]
    GameObject colObject;
    [SerializeField]
    bool activated, needsRotFix, needsSpecificRotFix, dontResize, needsRotLock, activateCollider, cantInteract;
    [SerializeField]
    float xRot, yRot, zRot;
    /// <summary>
    /// When this is true, Start clears cantInteract, overriding an inspector value of true at load.
    /// </summary>
    [SerializeField]
    bool setCantInteractFalse = true;

    void Start()
    {
        if (setCantInteractFalse)
        {
            cantInteract = false;
        }
    }

    void OnMouseDrag()
    {
        if (!activated && !cantInteract)
        {
            this.gameObject.transform.DOKill();
            this.gameObject.layer = 11;
            this.gameObject.transform.parent = GameObject.Find("Objects").transform;

            if (needsRotFix)
            {
                // Forces the x rotation to -90 while keeping y and z, and only once.
                this.gameObject.transform.rotation = Quaternion.Euler(-90, this.gameObject.transform.eulerAngles.y, this.gameObject.transform.eulerAngles.z);
                needsRotFix = false;
            }
            if (needsSpecificRotFix)
            {
                // A zero-duration tween applies the local rotation at once, and rotation is then
                // frozen on the Rigidbody.
                this.gameObject.transform.DOLocalRotate(new Vector3(xRot, yRot, zRot), 0, RotateMode.Fast);
                this.gameObject.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeRotation;
                needsSpecificRotFix = false;
            }
            // Pushes this object's configured size and check size into ScaleObject once. After
            // that, dontResize stays true.
            if (!dontResize)
            {
                this.gameObject.GetComponent<ScaleObject>().SetObjectSize(size);
                this.gameObject.GetComponent<ScaleObject>().SetCheckSize(checkSize);
                dontResize = true;
            }
            if (needsRotLock)
            {
                this.gameObject.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeRotation;
                needsRotLock = false;
            }
            if (activateCollider)
            {
                colObject.GetComponent<Collider>().isTrigger = false;
                activateCollider = false;
            }
            this.gameObject.GetComponent<ScaleObject>().isNotInsideObject();
            this.gameObject.GetComponent<ScaleObject>().canScaleSet();
            activated = true;
        }
    }

    /// <summary>
    /// This clears activated, so the next drag runs the setup again.
    /// </summary>
    public void SetActivated()
    {
        activated = false;
    }

    public float GetSize()
    {
        return size;
    }

    public int GetCheckSize()
    {
        return checkSize;
    }

    public bool GetActivated()
    {
        return activated;
    }

    public void SetCantInteract(bool newValue)
    {
        cantInteract = newValue;
    }

    /// <summary>
    /// Arms the specific rotation fix and the rotation lock, and skips resizing, for the next
    /// activation.
    /// </summary>
    public void HammerValues()
    {
        needsSpecificRotFix = true;
        needsRotLock = true;
        dontResize = true;
    }
}
