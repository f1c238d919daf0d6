/*
 * Lets the player resize this object with the mouse wheel while hovering over it, stepping between
 * three preset uniform scales with DOTween and playing grow or shrink clips. A shared
 * GameManagerWorld holds the one active object: hovering claims it when it is free, only the
 * active object reacts to scrolling, and leaving releases it. GetSize exposes the current step to
 * other scripts.
 */
using UnityEngine;
using DG.Tweening;

public class WorldControlls : MonoBehaviour
{
    [Header("Zoom In/out")]
    [SerializeField]
    private int size; // 0 ist kleine Boxen. 1 ist normal Box. 2 ist große Box.

    [SerializeField]
    private float objectSmallSize;
    [SerializeField]
    private float objectNormalSize;
    [SerializeField]
    private float objectBigSize;

    [Header("Target")]
    private bool target;

    private GameManagerWorld manager;
    private GameObject managerObject;

    [Header("Tween values")]
    [SerializeField]
    private float animationDuration = 0.4f;

    private GameObject gObject;

    [Header("Sound effects")]
    private AudioSource source;

    [SerializeField]
    private AudioClip growSound;

    [SerializeField]
    private AudioClip shrinkSound;

    [Header("Cursor change")]

    [SerializeField]
    private Texture2D rotateTexture;

    /// <summary>
    /// Passed with a null texture in OnMouseUp, which restores the default cursor.
    /// </summary>
    private Vector2 hotSpot = Vector2.zero;

    private CursorMode cursorMode;

    // Start is called before the first frame update
    void Start()
    {
        gObject = this.gameObject;
        // Requires an object tagged GameManager that carries GameManagerWorld, and an AudioSource
        // on this object.
        managerObject = GameObject.FindGameObjectWithTag("GameManager");
        manager = managerObject.GetComponent<GameManagerWorld>();
        source = this.GetComponent<AudioSource>();
    }

    private void OnMouseUp()
    {
        Cursor.SetCursor(null, hotSpot, cursorMode);
    }

    private void OnMouseOver()
    {
        target = true;

        // Claims the active slot only when no other object holds it, so while one object is
        // active, hovering another does nothing until the first releases it on exit.
        if (manager.GetActiveObject() == null)
        {
            manager.SetActiveObject(this.gameObject);
        }

        // Scrolling down goes one size smaller and scrolling up one size bigger, between 0 and 2.
        if (Input.GetAxis("Mouse ScrollWheel") < 0 && size == 1 && manager.GetActiveObject() == this.gameObject)
        {
            // Each step starts a new scale tween toward the preset, eased OutBack so it overshoots
            // slightly; size changes at once, not when the tween ends.
            gObject.transform.DOScale(new Vector3(objectSmallSize, objectSmallSize, objectSmallSize), animationDuration)
                .SetEase(Ease.OutBack);
            size = 0;
            source.PlayOneShot(shrinkSound, 0.7f);
        }
        else if (Input.GetAxis("Mouse ScrollWheel") > 0 && size == 0 && manager.GetActiveObject() == this.gameObject)
        {
            gObject.transform.DOScale(new Vector3(objectNormalSize, objectNormalSize, objectNormalSize), animationDuration)
                .SetEase(Ease.OutBack);
            size = 1;
            source.PlayOneShot(growSound, 0.7f);
        }
        else if (Input.GetAxis("Mouse ScrollWheel") > 0 && size == 1 && manager.GetActiveObject() == this.gameObject)
        {
            gObject.transform.DOScale(new Vector3(objectBigSize, objectBigSize, objectBigSize), animationDuration)
                .SetEase(Ease.OutBack);
            size = 2;
            source.PlayOneShot(growSound, 0.7f);
        }
        else if (Input.GetAxis("Mouse ScrollWheel") < 0 && size == 2 && manager.GetActiveObject() == this.gameObject)
        {
            gObject.transform.DOScale(new Vector3(objectNormalSize, objectNormalSize, objectNormalSize), animationDuration)
                .SetEase(Ease.OutBack);
            size = 1;
            source.PlayOneShot(shrinkSound, 0.7f);
        }
        else if (Input.GetAxis("Mouse ScrollWheel") > 0 && size == 2 && manager.GetActiveObject() == this.gameObject)
        {
            // At either end the wheel only logs: from size 2, a further scroll up leaves size and
            // scale unchanged.
            Debug.Log("Max Zoomin");
        }
        else if (Input.GetAxis("Mouse ScrollWheel") < 0 && size == 0 && manager.GetActiveObject() == this.gameObject)
        {
            Debug.Log("Max zoomout");
        }
    }

    private void OnMouseExit()
    {
        target = false;

        // Only the active object resets the slot, so leaving an object that is not active keeps
        // another object's claim intact.
        if (manager.GetActiveObject() == this.gameObject)
        {
            manager.ResetActiveObject();
        }
    }

    /// <summary>
    /// Returns the step 0, 1 or 2 set by scrolling, or the inspector value until the first scroll.
    /// </summary>
    public int GetSize()
    {
        return size;
    }

}
