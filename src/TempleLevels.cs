/*
 * Runs a pedestal trigger that reacts to a resting Treasure and a LostTooth. While an unheld
 * Treasure stays inside, it is snapped to the centre, the light comes on and the three levels rise
 * according to its size, on local Y or local Z depending on goY. When no size case applies, a
 * giant target instead moves the giant and locks the treasure. A size-1 LostTooth on a tooth
 * target is locked and pinned in place, and it lowers the jaw. Removing the treasure lowers the
 * levels, and two TempleLevelPlus calls finish the puzzle in FixedUpdate.
 */
using DG.Tweening;
using UnityEngine;

public class TempleLevels : MonoBehaviour
{
    [SerializeField] private GameObject level1, level2, level3, giant, lowerJaw, correctLight;

    /// <summary>
    /// goY picks the Y axis instead of Z for every level move.
    /// </summary>
    [SerializeField] private bool goY;
    /// <summary>
    /// Raised only by TempleLevelPlus; FixedUpdate acts only while it equals exactly 2.
    /// </summary>
    private int completeCounter;

    [SerializeField] private float level1UpPos;
    [SerializeField] private float level1DownPos;

    [SerializeField] private float level2UpPos;
    [SerializeField] private float level2DownPos;

    [SerializeField] private float level3UpPos;
    [SerializeField] private float level3DownPos;

    [SerializeField] private float giantPosUp, giantPosDown, jawPosDown;

    [SerializeField] private GameObject templeCube;
    private GameObject smallTemple;
    [SerializeField] private bool giantTarget, toothTarget;
    /// <summary>
    /// Set when a size-1 LostTooth is accepted; FixedUpdate then keeps it pinned to this object's
    /// position.
    /// </summary>
    private GameObject tooth;

    private bool giantHeadActivated, jawActivated;

    private AudioSource source;
    [SerializeField] private AudioClip stoneSound;

    [SerializeField] private ParticleSystem dust, dust2;
    private bool complete1;
    private bool complete2;
    private bool complete3;
    // Start is called before the first frame update
    void Start()
    {
        smallTemple = GameObject.Find("SmallTemple");
        source = gameObject.GetComponent<AudioSource>();

    }

    void FixedUpdate()
    {
        // At completion this object's collider is turned off so no more stay or exit events move
        // the levels. The levels drop in 0.1 s and the cube rises to local Y 10. This runs again
        // each fixed step while the count stays 2.
        if(completeCounter == 2)
        {
            gameObject.GetComponent<Collider>().enabled = false;
            MoveLevelDown(level1, level1DownPos, 0.1f);
            MoveLevelDown(level2, level2DownPos, 0.1f);
            MoveLevelDown(level3, level3DownPos, 0.1f);
            templeCube.transform.DOLocalMoveY(10f, 2f);
        }

        if (tooth != null)
        {
            tooth.transform.position = gameObject.transform.position;
        }


    }

    private void OnTriggerStay(Collider col)
    {

        // OnTriggerStay runs every physics step, so snapping the treasure to the centre holds it
        // there while it rests, and the level tweens start again each step.
        if (col.gameObject.name == "Treasure" && !col.gameObject.GetComponent<ScaleObject>().isPickedUp() && !goY)
        {
            correctLight.SetActive(true);
            col.gameObject.transform.position = gameObject.transform.position;
            // The level fields are tested through Unity's object-to-bool conversion, so an
            // unassigned level skips its case. Example: size 0 raises level1 and lowers levels 2
            // and 3; size 1 raises levels 1 and 2; size 2 raises all three.
            if (col.gameObject.GetComponent<ScaleObject>().GetSize() == 0 && level1)
            {
                level1.transform.DOLocalMoveZ(level1UpPos, 1f);
                level2.transform.DOLocalMoveZ(level2DownPos, 1f);
                level3.transform.DOLocalMoveZ(level3DownPos, 1f);
            }
            else if (col.gameObject.GetComponent<ScaleObject>().GetSize() == 1 && level2)
            {
                level1.transform.DOLocalMoveZ(level1UpPos, 1f);
                level2.transform.DOLocalMoveZ(level2UpPos, 1f);
                level3.transform.DOLocalMoveZ(level3DownPos, 1f);
            }
            else if (col.gameObject.GetComponent<ScaleObject>().GetSize() == 2 && level3)
            {
                level1.transform.DOLocalMoveZ(level1UpPos, 1f);
                level2.transform.DOLocalMoveZ(level2UpPos, 1f);
                level3.transform.DOLocalMoveZ(level3UpPos, 1f);
            }
            else if (giant && giantTarget && !giantHeadActivated)
            {
                giant.transform.DOKill();
                // DOMove uses world coordinates, so the giant heads to x 0, y 0, z giantPosUp.
                giant.transform.DOMove(new Vector3(0, 0, giantPosUp), 5f);
                // The treasure is locked for good: no scaling, selection or pick-up, and it is
                // made kinematic and set to 0.8 scale. The ruby counter is reset, and
                // giantHeadActivated stops this from repeating.
                col.gameObject.GetComponent<ScaleObject>().cantScaleSet();
                col.gameObject.GetComponent<ScaleObject>().CantSelectSet();
                col.gameObject.GetComponent<ScaleObject>().CanNotPickUpSet();
                col.gameObject.GetComponent<Rigidbody>().isKinematic = true;
                col.gameObject.transform.DOScale(new Vector3(0.8f, 0.8f, 0.8f), 0.3f).SetEase(Ease.OutBack);
                smallTemple.GetComponent<SmallTemple>().ResetRubyCounter();
                source.PlayOneShot(stoneSound, 0.7f);
                dust.Play();
                giantHeadActivated = true;
            }
        }
        else if (col.gameObject.name == "Treasure" && !col.gameObject.GetComponent<ScaleObject>().isPickedUp() && goY)
        {
            correctLight.SetActive(true);
            col.gameObject.transform.position = gameObject.transform.position;
            if (col.gameObject.GetComponent<ScaleObject>().GetSize() == 0 && level1)
            {
                level1.transform.DOLocalMoveY(level1UpPos, 1f);
                level2.transform.DOLocalMoveY(level2DownPos, 1f);
                level3.transform.DOLocalMoveY(level3DownPos, 1f);
            }
            else if (col.gameObject.GetComponent<ScaleObject>().GetSize() == 1 && level2)
            {
                level1.transform.DOLocalMoveY(level1UpPos, 1f);
                level2.transform.DOLocalMoveY(level2UpPos, 1f);
                level3.transform.DOLocalMoveY(level3DownPos, 1f);
            }
            else if (col.gameObject.GetComponent<ScaleObject>().GetSize() == 2 && level3)
            {
                level1.transform.DOLocalMoveY(level1UpPos, 1f);
                level2.transform.DOLocalMoveY(level2UpPos, 1f);
                level3.transform.DOLocalMoveY(level3UpPos, 1f);
            }
            else if (giant && giantTarget && !giantHeadActivated)
            {
                giant.transform.DOKill();
                giant.transform.DOMove(new Vector3(0, 0, giantPosUp), 5f);
                col.gameObject.GetComponent<ScaleObject>().cantScaleSet();
                col.gameObject.GetComponent<ScaleObject>().CantSelectSet();
                col.gameObject.GetComponent<ScaleObject>().CanNotPickUpSet();
                col.gameObject.GetComponent<Rigidbody>().isKinematic = true;
                col.gameObject.transform.DOScale(new Vector3(0.8f, 0.8f, 0.8f), 0.3f).SetEase(Ease.OutBack);
                smallTemple.GetComponent<SmallTemple>().ResetRubyCounter();
                source.PlayOneShot(stoneSound, 0.7f);
                dust.Play();
                giantHeadActivated = true;
            }
        }

        if (col.gameObject.name == "LostTooth" && toothTarget && !col.gameObject.GetComponent<ScaleObject>().isPickedUp() && !jawActivated)
        {
            // A size-0 tooth is only held at the centre and stays free to be scaled and picked up;
            // size 2 is ignored.
            if (col.gameObject.GetComponent<ScaleObject>().GetSize() == 0)
            {
                col.gameObject.transform.position = gameObject.transform.position;
            }
            else if (col.gameObject.GetComponent<ScaleObject>().GetSize() == 1)
            {
                tooth = col.gameObject;
                col.gameObject.transform.position = gameObject.transform.position;
                col.gameObject.GetComponent<ScaleObject>().cantScaleSet();
                col.gameObject.GetComponent<ScaleObject>().CantSelectSet();
                col.gameObject.GetComponent<ScaleObject>().CanNotPickUpSet();
                col.gameObject.GetComponent<Rigidbody>().isKinematic = true;
                // With its collider disabled the tooth fires no more triggers, so FixedUpdate's
                // pinning is what keeps it in place.
                col.gameObject.GetComponent<Collider>().enabled = false;
                correctLight.SetActive(true);
                // The jaw moves to world Y jawPosDown over 5 s; jawActivated stops this branch
                // from running again.
                lowerJaw.transform.DOMoveY(jawPosDown, 5f);
                source.PlayOneShot(stoneSound, 0.7f);
                dust2.Play();
                jawActivated = true;

            }
        }
    }

    
    private void OnTriggerExit(Collider col)
    {
        // Exit turns the light off and lowers only the levels that are assigned, over 1 s.
        if (col.gameObject.name == "Treasure")
        {
            correctLight.SetActive(false);
            if(level1)
            {
                MoveLevelDown(level1, level1DownPos, 1f);
            }
            if (level2)
            {
                MoveLevelDown(level2, level2DownPos, 1f);
            }
            if (level3)
            {
                MoveLevelDown(level3, level3DownPos, 1f);
            }

        }
    }

    // The levels come down on the axis that they went up on.
    private void MoveLevelDown(GameObject level, float downPos, float duration)
    {
        // Called with 0.1 s at completion and with 1 s when the treasure leaves.
        if (goY)
        {
            level.transform.DOLocalMoveY(downPos, duration);
        }
        else
        {
            level.transform.DOLocalMoveZ(downPos, duration);
        }
    }

    public void TempleLevelPlus()
    {
        completeCounter += 1;
    }
}
