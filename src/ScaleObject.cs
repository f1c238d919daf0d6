/*
 * Lets the player resize and drag a scene object with the mouse. Hovering registers the object as
 * the manager's active object and swaps the cursor. While it stays active, the scroll wheel or the
 * S and G keys step an index between three configured scales (0 small, 1 normal, 2 big), and
 * dragging lifts it above the surface under the cursor, with a target marker below. Releasing puts
 * it on a put-down layer and hands it back to physics. FixedUpdate counts down three timers that
 * gate the hover wobble, the error sound and a scaling window, and trigger contacts during that
 * window force the object back to small.
 */
using DG.Tweening;
using UnityEngine;

public class ScaleObject : MonoBehaviour
{
    [Header("Scale Object")]
    [SerializeField] private int size;
    [SerializeField] private float objectSmallSize;
    [SerializeField] private float objectNormalSize;
    [SerializeField] private float objectBigSize;
    [SerializeField] private bool cantScale;
    /// <summary>
    /// While true, FixedUpdate clears collision each step and OnMouseOver skips the hover wobble;
    /// it is set and cleared through isInsideObject and isNotInsideObject.
    /// </summary>
    [SerializeField] private bool insideObject;
    [SerializeField] private float scrollSpeed;

    /// <summary>
    /// True while scaleTimer lies in (0, 0.4]; OnTriggerEnter only reacts to overlaps during that
    /// window.
    /// </summary>
    private bool scaling;
    /// <summary>
    /// Gates the error sound played at the size limits; it is cleared when the sound plays and set
    /// again once errorTimer has run down to zero.
    /// </summary>
    private bool errorSoundOk;

    /// <summary>
    /// Countdown timers in seconds, decremented in FixedUpdate only while at or below their start
    /// values (0.35, 0.4, 0.6). They start at 0, so every gate is open from the first frame.
    /// </summary>
    private float selectedTimer;
    private float scaleTimer;
    private float errorTimer;

    private Transform thisObject;

    [Header("PickUp object")]
    public Transform moveThis;
    public LayerMask hitLayers;
    /// <summary>
    /// Multiplies the hit point's x and z in OnMouseDrag; nothing here changes it from 1, so the
    /// object lands directly over the hit point.
    /// </summary>
    private float distance = 1;
    /// <summary>
    /// Set by a trigger overlap during scaling; while true every grow step is refused, though
    /// shrinking still works.
    /// </summary>
    private bool collision;
    private bool pickedUp;
    /// <summary>
    /// True from the hover that claims the active object until the mouse leaves or the object is
    /// dropped.
    /// </summary>
    private bool target;

    private GameManagerWorld manager;
    private GameObject managerObject;
    private Rigidbody body;
    private GameObject targetCircle;
    /// <summary>
    /// Optional object put back on keepLayer after each recursive layer change in OnMouseDrag and
    /// OnMouseUp, so it ends on its own layer even when the loop also reaches it.
    /// </summary>
    [SerializeField] private GameObject keepLayerObject;
    [SerializeField] private int keepLayer;
    private Transform pickUpValue;
    [SerializeField] private float animationDuration = 0.4f;
    [SerializeField] private float pickHeight = 2.0f;

    [Header("Tween values")]
    private GameObject gObject;

    [Header("Sound effects")]
    private AudioSource source;
    [SerializeField] private AudioClip pickUpSound;
    [SerializeField] private AudioClip putDownSound;
    [SerializeField] private AudioClip growSound;
    [SerializeField] private AudioClip shrinkSound;
    [SerializeField] private AudioClip errorMaxSound;
    [SerializeField] private AudioClip costumDropSound;

    [Header("Cursor change")]
    Texture2D handTexture;
    Texture2D movingTexture;
    Texture2D cursorTexture;
    CursorMode cursorMode = CursorMode.Auto;
    Vector2 hotSpot = Vector2.zero;

    [Header("Extra Properties")]
    [SerializeField] private bool isStaticObject;
    [SerializeField] private bool isButton;
    /// <summary>
    /// Lets contact with a Water-tagged collider move the whole hierarchy onto layer 13.
    /// </summary>
    [SerializeField] private bool sinks;
    [SerializeField] private bool cantSelect;
    /// <summary>
    /// Keeps the rigidbody kinematic after a drop, so the object stays where it was released.
    /// </summary>
    [SerializeField] private bool hovers;
    /// <summary>
    /// Layer used on drop instead of 12 when above zero; a negative value matches neither branch in
    /// OnMouseUp and leaves the drag layer 11 in place.
    /// </summary>
    [SerializeField] private int otherPutDownLayer;
    /// <summary>
    /// When set, scale steps change only the x axis and put y and z at 1.
    /// </summary>
    [SerializeField] private bool onlyScaleForward;

    bool dragging;

    /// <summary>
    /// Caches the manager found by the GameManager tag, its three cursor textures, the audio source
    /// and the target marker. Objects placed at the scene root are moved under the object named
    /// Objects.
    /// </summary>
    private void Awake()
    {
        gObject = gameObject;
        thisObject = gameObject.transform;

        body = gameObject.GetComponent<Rigidbody>();
        managerObject = GameObject.FindGameObjectWithTag("GameManager");

        manager = managerObject.GetComponent<GameManagerWorld>();

        handTexture = manager.GetHandTexture();
        movingTexture = manager.GetMovingTexture();
        cursorTexture = manager.GetCursorTexture();

        source = GetComponent<AudioSource>();

        targetCircle = GameObject.FindGameObjectWithTag("TargetCirkle");

        if (transform.parent == null)
        {
            gameObject.transform.parent = GameObject.Find("Objects").transform;
        }
    }

    private void FixedUpdate()
    {

        // Clears collision each physics step while inside another object; the scaling value set
        // here is then recomputed by the timer block below.
        if (insideObject == true)
        {
            scaling = false;
            collision = false;
        }

        // Time.deltaTime inside FixedUpdate is the fixed step, so at 0.02 s the 0.4 window lasts
        // 20 steps. Once below zero the value keeps falling, and the next check resets scaling.
        if (scaleTimer <= 0.4f)
        {
            scaling = true;
            scaleTimer -= Time.deltaTime;
        }

        if (scaleTimer <= 0)
        {
            scaling = false;
        }

        // With the scaling window closed, a hovered object drops its collision flag and can grow
        // again.
        if (scaling == false && target == true)
        {
            collision = false;
        }

        // Counts down the hover wobble cooldown started in OnMouseOver.
        if (selectedTimer <= 0.35f)
        {
            selectedTimer -= Time.deltaTime;
        }

        if (errorTimer <= 0.6f)
        {
            errorTimer -= Time.deltaTime;
        }

        // Re-arms the error sound; the 0.6 s hold stops repeated input at a size limit from
        // stacking the clip.
        if (errorTimer <= 0)
        {
            errorSoundOk = true;
        }
    }

    /// <summary>
    /// Runs every frame the cursor is over the collider. The first block claims the active object.
    /// The later blocks only act when the manager's active object is this one and nothing is
    /// carried, so a hover must claim the slot before any scale step. Each scale step plays a
    /// sound, starts a tween of animationDuration with an overshooting OutBack ease, restarts the
    /// 0.4 s scaling window and updates size.
    /// </summary>
    private void OnMouseOver()
    {
        // && binds tighter than ||, so this reads as: no active object, or the ground is active
        // and this object is neither picked up nor targeted while nothing is carried. An empty
        // slot is claimed without the other checks, and the Ground tag is only read when the slot
        // is not null.
        if (manager.GetActiveObject() == null || manager.GetActiveObject().tag == "Ground" && pickedUp == false && target == false && manager.HasPickedUp() == false)
        {
            manager.SetActiveObject(gameObject);

            target = true;

            if (isButton == false && manager.HasPickedUp() == false && cantSelect == false && insideObject == false && selectedTimer <= 0 && insideObject == false)
            {
                // Small wobble about the y axis as a selection cue, repeated no more often than
                // the 0.35 s cooldown allows.
                gameObject.transform.DOPunchRotation(new Vector3(0, 10, 0), 0.3f, 10, 90);
                selectedTimer = 0.35f;
            }

            // Static objects show the hand cursor and movable ones the moving cursor; unselectable
            // objects leave the cursor as it is.
            if (isStaticObject == true && cantSelect == false)
            {
                Cursor.SetCursor(handTexture, hotSpot, cursorMode);
            }

            else if (cantSelect == false)
            {
                Cursor.SetCursor(movingTexture, hotSpot, cursorMode);
            }
        }
        // Off trackpad mode

        if (cantScale == false && manager.getTrackPadMode() == false)
        {
            // Outside trackpad mode these steps do not wait on scaleTimer. Example: at size 1 a
            // wheel-down tick tweens to objectSmallSize and sets size 0; a further wheel-down at
            // size 0 only plays the error sound, and only once scaleTimer is back to zero.
            if ((Input.GetAxis("Mouse ScrollWheel") < 0) && size == 1 && pickedUp == false && manager.GetActiveObject() == gameObject && manager.HasPickedUp() == false)
            {
                source.PlayOneShot(shrinkSound, 0.7f);
                if (!onlyScaleForward) 
                {
                    gObject.transform.DOScale(new Vector3(objectSmallSize, objectSmallSize, objectSmallSize), animationDuration).SetEase(Ease.OutBack);
                }
                
                else if(onlyScaleForward) 
                {
                    gObject.transform.DOScale(new Vector3(objectSmallSize, 1, 1), animationDuration).SetEase(Ease.OutBack);
                }

                scaleTimer = 0.4f;
                size = 0;
            }

            else if ((Input.GetAxis("Mouse ScrollWheel") > 0) && size == 0 && pickedUp == false && collision == false && manager.GetActiveObject() == gameObject && manager.HasPickedUp() == false)
            {
                // Growing is refused while collision is set by an overlap; the shrinking branches
                // have no such check.
                source.PlayOneShot(growSound, 0.7f);
                if (!onlyScaleForward)
                {
                    gObject.transform.DOScale(new Vector3(objectNormalSize, objectNormalSize, objectNormalSize), animationDuration).SetEase(Ease.OutBack);
                }
                
                else if (onlyScaleForward)
                {
                    gObject.transform.DOScale(new Vector3(objectNormalSize, 1, 1), animationDuration).SetEase(Ease.OutBack);
                }

                scaleTimer = 0.4f;
                size = 1;
            }

            else if ((Input.GetAxis("Mouse ScrollWheel") > 0) && size == 1 && pickedUp == false && collision == false && manager.GetActiveObject() == gameObject && manager.HasPickedUp() == false)
            {
                source.PlayOneShot(growSound, 0.7f);

                if (!onlyScaleForward) {gObject.transform.DOScale(new Vector3(objectBigSize, objectBigSize, objectBigSize), animationDuration).SetEase(Ease.OutBack);}
                else if(onlyScaleForward) {gObject.transform.DOScale(new Vector3(objectBigSize, 1, 1), animationDuration).SetEase(Ease.OutBack);}

                scaleTimer = 0.4f;
                size = 2;
            }

            else if ((Input.GetAxis("Mouse ScrollWheel") < 0) && size == 2 && pickedUp == false && manager.GetActiveObject() == gameObject && manager.HasPickedUp() == false)
            {
                source.PlayOneShot(shrinkSound, 0.7f);
                if (!onlyScaleForward)
                {
                    gObject.transform.DOScale(new Vector3(objectNormalSize, objectNormalSize, objectNormalSize), animationDuration).SetEase(Ease.OutBack);
                }
                
                else if (onlyScaleForward)
                {
                    gObject.transform.DOScale(new Vector3(objectNormalSize, 1, 1), animationDuration).SetEase(Ease.OutBack);
                }

                scaleTimer = 0.4f;
                size = 1;
            }

            //Wrong Size sound when biggest possibel

            else if ((Input.GetAxis("Mouse ScrollWheel") > 0) && size == 2 && pickedUp == false && manager.GetActiveObject() == gameObject && manager.HasPickedUp() == false && errorSoundOk == true && scaleTimer <= 0)
            {
                // Past the biggest step only the error clip plays. Both timers restart, so the
                // next error needs 0.6 s and a closed scaling window.
                source.PlayOneShot(errorMaxSound, 0.7f);

                scaleTimer = 0.4f;
                errorTimer = 0.6f;
                errorSoundOk = false;
            }

            else if ((Input.GetAxis("Mouse ScrollWheel") < 0) && size == 0 && pickedUp == false && manager.GetActiveObject() == gameObject && manager.HasPickedUp() == false && errorSoundOk == true && scaleTimer <= 0)
            {
                source.PlayOneShot(errorMaxSound, 0.7f);

                scaleTimer = 0.4f;
                errorTimer = 0.6f;
                errorSoundOk = false;
            }
        }
        // On tracpad mode

        if (cantScale == false && manager.getTrackPadMode() == true)
        {
            // Every step in trackpad mode also requires scaleTimer at or below zero, which limits
            // continuous scroll input to one step per 0.4 s window.
            if ((Input.GetAxis("Mouse ScrollWheel") < 0) && size == 1 && pickedUp == false && manager.GetActiveObject() == gameObject && manager.HasPickedUp() == false && scaleTimer <= 0)
            {
                source.PlayOneShot(shrinkSound, 0.7f);
                if (!onlyScaleForward)
                {
                    gObject.transform.DOScale(new Vector3(objectSmallSize, objectSmallSize, objectSmallSize), animationDuration).SetEase(Ease.OutBack);
                }
                
                else if (onlyScaleForward) 
                {
                    gObject.transform.DOScale(new Vector3(objectSmallSize, 1, 1), animationDuration).SetEase(Ease.OutBack);
                }

                scaleTimer = 0.4f;
                size = 0;
            }

            else if ((Input.GetAxis("Mouse ScrollWheel") > 0) && size == 0 && pickedUp == false && collision == false && manager.GetActiveObject() == gameObject && manager.HasPickedUp() == false && scaleTimer <= 0)
            {
                source.PlayOneShot(growSound, 0.7f);
                if (!onlyScaleForward)
                {
                    gObject.transform.DOScale(new Vector3(objectNormalSize, objectNormalSize, objectNormalSize), animationDuration).SetEase(Ease.OutBack);
                }
                
                else if (onlyScaleForward)
                {
                    gObject.transform.DOScale(new Vector3(objectNormalSize, 1, 1), animationDuration).SetEase(Ease.OutBack);
                }

                scaleTimer = 0.4f;
                size = 1;
            }

            else if ((Input.GetAxis("Mouse ScrollWheel") > 0) && size == 1 && pickedUp == false && collision == false && manager.GetActiveObject() == gameObject && manager.HasPickedUp() == false && scaleTimer <= 0)
            {
                source.PlayOneShot(growSound, 0.7f);

                if (!onlyScaleForward) {gObject.transform.DOScale(new Vector3(objectBigSize, objectBigSize, objectBigSize), animationDuration).SetEase(Ease.OutBack);}
                else if(onlyScaleForward) {gObject.transform.DOScale(new Vector3(objectBigSize, 1, 1), animationDuration).SetEase(Ease.OutBack);}

                scaleTimer = 0.4f;
                size = 2;
            }

            else if ((Input.GetAxis("Mouse ScrollWheel") < 0) && size == 2 && pickedUp == false && manager.GetActiveObject() == gameObject && manager.HasPickedUp() == false && scaleTimer <= 0 && scaleTimer <= 0)
            {
                source.PlayOneShot(shrinkSound, 0.7f);
                if (!onlyScaleForward)
                {
                    gObject.transform.DOScale(new Vector3(objectNormalSize, objectNormalSize, objectNormalSize), animationDuration).SetEase(Ease.OutBack);
                }
                
                else if (onlyScaleForward)
                {
                    gObject.transform.DOScale(new Vector3(objectNormalSize, 1, 1), animationDuration).SetEase(Ease.OutBack);
                }

                scaleTimer = 0.4f;
                size = 1;
            }

            //Wrong Size sound when biggest possibel

            else if ((Input.GetAxis("Mouse ScrollWheel") > 0) && size == 2 && pickedUp == false && manager.GetActiveObject() == gameObject && manager.HasPickedUp() == false && errorSoundOk == true && scaleTimer <= 0)
            {
                source.PlayOneShot(errorMaxSound, 0.7f);

                scaleTimer = 0.4f;
                errorTimer = 0.6f;
                errorSoundOk = false;

            }
            else if ((Input.GetAxis("Mouse ScrollWheel") < 0) && size == 0 && pickedUp == false && manager.GetActiveObject() == gameObject && manager.HasPickedUp() == false && errorSoundOk == true && scaleTimer <= 0)
            {
                source.PlayOneShot(errorMaxSound, 0.7f);

                scaleTimer = 0.4f;
                errorTimer = 0.6f;
                errorSoundOk = false;
            }
        }

        // Keys S and G shrink and grow on the frame the key goes down, in either trackpad mode,
        // with the same size transitions and collision rule as the wheel.
        if(cantScale == false)
        {
            if ((Input.GetKeyDown(KeyCode.S)) && size == 1 && pickedUp == false && manager.GetActiveObject() == gameObject && manager.HasPickedUp() == false)
            {
                source.PlayOneShot(shrinkSound, 0.7f);
                if (!onlyScaleForward)
                {
                    gObject.transform.DOScale(new Vector3(objectSmallSize, objectSmallSize, objectSmallSize), animationDuration).SetEase(Ease.OutBack);
                }
                
                else if (onlyScaleForward)
                {
                    gObject.transform.DOScale(new Vector3(objectSmallSize, 1, 1), animationDuration).SetEase(Ease.OutBack);
                }

                scaleTimer = 0.4f;
                size = 0;
            }
            
            else if ((Input.GetKeyDown(KeyCode.G)) && size == 0 && pickedUp == false && collision == false && manager.GetActiveObject() == gameObject && manager.HasPickedUp() == false)
            {
                source.PlayOneShot(growSound, 0.7f);
                if (!onlyScaleForward)
                {
                    gObject.transform.DOScale(new Vector3(objectNormalSize, objectNormalSize, objectNormalSize), animationDuration).SetEase(Ease.OutBack);
                }
                
                else if (onlyScaleForward)
                {
                    gObject.transform.DOScale(new Vector3(objectNormalSize, 1, 1), animationDuration).SetEase(Ease.OutBack);
                }

                scaleTimer = 0.4f;
                size = 1;
            }

            else if ((Input.GetKeyDown(KeyCode.G)) && size == 1 && pickedUp == false && collision == false && manager.GetActiveObject() == gameObject && manager.HasPickedUp() == false)
            {
                source.PlayOneShot(growSound, 0.7f);

                if (!onlyScaleForward) {gObject.transform.DOScale(new Vector3(objectBigSize, objectBigSize, objectBigSize), animationDuration).SetEase(Ease.OutBack);}
                else if(onlyScaleForward) {gObject.transform.DOScale(new Vector3(objectBigSize, 1, 1), animationDuration).SetEase(Ease.OutBack);}
                scaleTimer = 0.4f;
                size = 2;
            }
            
            else if ((Input.GetKeyDown(KeyCode.S)) && size == 2 && pickedUp == false && manager.GetActiveObject() == gameObject && manager.HasPickedUp() == false)
            {
                source.PlayOneShot(shrinkSound, 0.7f);
                if (!onlyScaleForward)
                {
                    gObject.transform.DOScale(new Vector3(objectNormalSize, objectNormalSize, objectNormalSize), animationDuration).SetEase(Ease.OutBack);
                }
                
                else if (onlyScaleForward)
                {
                    gObject.transform.DOScale(new Vector3(objectNormalSize, 1, 1), animationDuration).SetEase(Ease.OutBack);
                }

                scaleTimer = 0.4f;
                size = 1;
            }

            //wrong size sound 

            else if ((Input.GetKeyDown(KeyCode.G)) && size == 2 && pickedUp == false && manager.GetActiveObject() == gameObject && manager.HasPickedUp() == false && errorSoundOk == true && scaleTimer <= 0)
            {
                source.PlayOneShot(errorMaxSound, 0.7f);

                scaleTimer = 0.4f;
                errorTimer = 0.6f;
                errorSoundOk = false;

            }
            else if ((Input.GetKeyDown(KeyCode.S)) && size == 0 && pickedUp == false && manager.GetActiveObject() == gameObject && manager.HasPickedUp() == false && errorSoundOk == true && scaleTimer <= 0)
            {
                source.PlayOneShot(errorMaxSound, 0.7f);

                scaleTimer = 0.4f;
                errorTimer = 0.6f;
                errorSoundOk = false;
            }

        }
            

        
    }
    /// <summary>
    /// Releases the active slot and restores the default cursor only when this object holds the
    /// slot and is not being carried, so dragging past the collider's edge keeps the hold.
    /// </summary>
    private void OnMouseExit()
    {
        if (manager.GetActiveObject() == gameObject && pickedUp == false)
        {
             target = false;
            manager.ResetActiveObject();

            Cursor.SetCursor(cursorTexture, hotSpot, cursorMode);
        }
    }
    /// <summary>
    /// Runs every frame while the button is held after a press on this collider. The first frame
    /// that finds the slot empty, or held by this object with nothing carried, puts the hierarchy
    /// on layer 11, marks the object picked up, registers it with the manager and makes the body
    /// kinematic, so gravity and contacts stop moving it while tweens set its position.
    /// </summary>
    private void OnMouseDrag()
    {

        if (isStaticObject == false && cantSelect == false)
        {

            Cursor.visible = false;
            
            if (manager.GetActiveObject() == null || manager.GetActiveObject() == gameObject && manager.HasPickedUp() == false)
            {
                gameObject.layer = 11;

                // GetComponentsInChildren with true includes this object and inactive descendants.
                // The array is fetched again on each pass, so the length is recomputed every
                // iteration.
                for (int i = 0; i < gameObject.GetComponentsInChildren<Transform>(true).Length; i++)
                {
                    (gameObject.GetComponentsInChildren<Transform>(true)[i]).gameObject.layer = 11;
                }

                if (keepLayerObject != null)
                {
                    keepLayerObject.layer = keepLayer;
                }

                // Only the first drag frame plays the pickup sound; pickedUp stays true until
                // OnMouseUp.
                if (pickedUp == false)
                {
                    source.PlayOneShot(pickUpSound, 0.7f);
                    pickedUp = true;
                }

                manager.SetActiveObject(gameObject);
                manager.ObjectIsPickedUp();
                body.isKinematic = true;
            }

            Vector3 mousePosition = Input.mousePosition;

            //Rays from cameras point at mouse ONLY!!!!!!!!!!!
            if (Physics.Raycast(Camera.main.ScreenPointToRay(mousePosition), out RaycastHit Hit, Mathf.Infinity, hitLayers))
            {
                // A zero-duration DOMove places the object at once, pickHeight units above the
                // point the camera ray hits on hitLayers; the default 2.0 lifts it 2 units. If the
                // ray hits nothing, the object stays where it was this frame.
                gObject.transform.DOMove(new Vector3(Hit.point.x * distance, Hit.point.y + pickHeight, Hit.point.z * distance), 0, false);

                // The marker sits just above the hit point and is told to follow the mouse, then
                // eases its local y to the hit height plus 0.1 over 0.1 s.
                targetCircle.transform.DOMove(new Vector3(Hit.point.x * distance, Hit.point.y + 0.01f, Hit.point.z * distance), 0, false);
                targetCircle.GetComponent<TargetCirkle>().trueFollowMouse();
                targetCircle.transform.DOLocalMoveY(Hit.point.y + 0.1f, 0.1f, false);
            }
        }

        // The moving cursor is set for any non-static object, including unselectable ones,
        // although Cursor.visible was turned off above.
        if (isStaticObject == false)
        {
            Cursor.SetCursor(movingTexture, hotSpot, cursorMode);
        }
    }

    /// <summary>
    /// Drops a carried object. It also runs after a plain click with no drag, so the put-down sound
    /// and the manager reset happen then too.
    /// </summary>
    private void OnMouseUp()
    {
        Cursor.visible = true;

        if (isStaticObject == false && cantSelect == false)
        {
            // Layer 12 is the default drop layer; a positive otherPutDownLayer replaces it for the
            // whole hierarchy.
            if (otherPutDownLayer == 0)
            {
                gameObject.layer = 12;

                for (int i = 0; i < gameObject.GetComponentsInChildren<Transform>(true).Length; i++)
                {
                    gameObject.GetComponentsInChildren<Transform>(true)[i].gameObject.layer = 12;
                }
            }

            else if (otherPutDownLayer >0)
            {
                gameObject.layer = otherPutDownLayer;

                for (int i = 0; i < gameObject.GetComponentsInChildren<Transform>(true).Length; i++)
                {
                    gameObject.GetComponentsInChildren<Transform>(true)[i].gameObject.layer = otherPutDownLayer;
                }
            }

              

            if (keepLayerObject != null)
            {
                keepLayerObject.layer = keepLayer;
            }

            // Hovering objects stay kinematic; all others get physics back and can fall from the
            // lift height.
            if (hovers == false)
            {
                body.isKinematic = false;
            }

            // Kills every tween on the transform without completing it, including a scale tween
            // still running, which then stops at its current scale.
            gameObject.transform.DOKill(false);


            dragging = false;

            source.PlayOneShot(putDownSound, 0.7f);

            targetCircle.GetComponent<TargetCirkle>().falseFollowMouse();
            
            Cursor.SetCursor(cursorTexture, hotSpot, cursorMode);
            manager.ResetActiveObject();
            target = false;
            pickedUp = false;

            // The carry flag is cleared last; once cleared, other objects can claim the active
            // slot on their next hover.
            manager.NoObjectPickedUp();
        }
    }

    /// <summary>
    /// Resting on ground or water clears the overlap block on growing. A sinking object on water
    /// goes to layer 13 with all its descendants, and keepLayerObject is not restored here.
    /// </summary>
    private void OnCollisionStay(Collision col)
    {
        if (col.gameObject.tag == "Ground")
        {
            collision = false;
        }

        else if (col.gameObject.tag == "Water")
        {
            collision = false;

            if (sinks == true)
            {
                gObject.layer = 13;

                for (int i = 0; i < gameObject.GetComponentsInChildren<Transform>(true).Length; i++)
                {
                    gameObject.GetComponentsInChildren<Transform>(true)[i].gameObject.layer = 13;
                }
            }
        }
    }

    private void OnTriggerEnter(Collider col)
    {
        // Fires only when both objects are tagged Object and this one is hovered and inside its
        // 0.4 s scaling window, so growing into a neighbour is undone by snapping back to the
        // small size.
        if (col.gameObject.tag == "Object" && gameObject.tag == "Object" && target == true && scaling == true)
        {
            gObject.transform.DOScale(new Vector3(objectSmallSize, objectSmallSize, objectSmallSize), animationDuration).SetEase(Ease.OutBack);

            // The error sound here checks errorTimer directly and sets it to 0.4 rather than 0.6,
            // leaving errorSoundOk as it was.
            if (errorTimer <= 0)
            {
                source.PlayOneShot(errorMaxSound, 0.7f);
                errorTimer = 0.4f;
            }
            
            scaleTimer = 0.4f;
            size = 0;
            // Blocks further grow steps until FixedUpdate, a collision exit or contact with ground
            // or water clears it.
            collision = true;
        }

    }

    /// <summary>
    /// Leaving any collision clears both the overlap block and the scaling flag, though FixedUpdate
    /// sets scaling again while scaleTimer is inside its window.
    /// </summary>
    private void OnCollisionExit(Collision col)
    {
        collision = false;
        scaling = false;
    }

    public int GetSize()
    {
        return size;
    }

    public void SetObjectStatic(bool newValue)
    {
        isStaticObject = newValue;
    }

    public bool IsObjectStatic()
    {
        return isStaticObject;
    }

    /// <summary>
    /// Changes only the size index; the transform keeps its current scale, and later steps start
    /// from the new index.
    /// </summary>
    public void SetCheckSize(int newSize)
    {
        size = newSize;
    }

    /// <summary>
    /// Tweens to a uniform scale without changing size or scaleTimer, so the overlap check in
    /// OnTriggerEnter does not apply to it.
    /// </summary>
    public void SetObjectSize(float newSize)
    {
        gObject.transform.DOScale(new Vector3(newSize, newSize, newSize), animationDuration).SetEase(Ease.OutBack);
    }

    public bool isScaling()
    {
        return scaling;
    }

    public bool isPickedUp()
    {
        return pickedUp;
    }

    /// <summary>
    /// OnMouseOver skips both wheel and key scaling while cantScale is true.
    /// </summary>
    public void cantScaleSet()
    {
        cantScale = true;
    }

    public void canScaleSet()
    {
        cantScale = false;
    }

    public void isInsideObject()
    {
        insideObject = true;
    }

    public void isNotInsideObject()
    {
        insideObject = false;
    }

    /// <summary>
    /// Same effect as SetObjectStatic(true): dragging and dropping are skipped, and hovering shows
    /// the hand cursor.
    /// </summary>
    public void CanNotPickUpSet()
    {
        isStaticObject = true;
    }
    public void CanPickUpSet()
    {
        isStaticObject = false;
    }

    /// <summary>
    /// Unselectable objects get no hover wobble or cursor change and cannot be dragged, yet
    /// hovering still claims them, so they can still be scaled.
    /// </summary>
    public void CantSelectSet()
    {
        cantSelect = true;
    }

    public void CanSelect()
    {
        cantSelect = false;
    }

    /// <summary>
    /// Sets scale and index together and opens the 0.4 s scaling window, so an overlap right after
    /// it triggers the shrink in OnTriggerEnter when hovered. These three methods scale all axes
    /// whatever onlyScaleForward says.
    /// </summary>
    public void DoScaleSmall()
    {
        gObject.transform.DOScale(new Vector3(objectSmallSize, objectSmallSize, objectSmallSize), animationDuration).SetEase(Ease.OutBack);
        scaleTimer = 0.4f;
        size = 0;
    }
    public void DoScaleNormal ()
    {
        gObject.transform.DOScale(new Vector3(objectNormalSize, objectNormalSize, objectNormalSize), animationDuration).SetEase(Ease.OutBack);
        scaleTimer = 0.4f;
        size = 1;
    }

    public void DoScaleBig()
    {
        gObject.transform.DOScale(new Vector3(objectBigSize, objectBigSize, objectBigSize), animationDuration).SetEase(Ease.OutBack);
        scaleTimer = 0.4f;
        size = 2;
    }


    /// <summary>
    /// Only changes the target for later steps; the current scale is not re-tweened, even if size
    /// is 0.
    /// </summary>
    public void SetSmallSize(float newSize)
    {
        objectSmallSize = newSize;
    }

    public void SetMedSize(float newSize)
    {
        objectNormalSize = newSize;
    }

    public void SetBigSize(float newSize)
    {
        objectBigSize = newSize;
    }

    public bool GetCantScale()
    {
        return cantScale;
    }
}
