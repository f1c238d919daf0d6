/*
 * Runs a volcano plug-and-erupt cycle. A cork at size 2 entering the trigger is frozen, locked
 * against scaling and selection, and marked as plugging; Update then pins it at transformPoint and
 * keeps the animator's Erupt flag on. CalmVulcano, ActivatePillar and SetCorkColliderActive are
 * public and called from outside this class. CalmVulcano launches the cork with the eruption
 * effects, ActivatePillar lifts out a pillar once, and SetCorkColliderActive clears Erupt and
 * makes the cork usable again, which rearms the plug check.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using TMPro;

public class Vulcano : MonoBehaviour
{
    [SerializeField] GameObject cork;
    [SerializeField] GameObject corkModel;
    [SerializeField] GameObject vulcano;
    [SerializeField] GameObject smoke;
    [SerializeField] GameObject transformPoint;
    [SerializeField] GameObject cam;
    [SerializeField] GameObject volcanoPillar;
    [SerializeField] ParticleSystem volcanoEruption;
    [SerializeField] GameObject easterHeadTop;
    [SerializeField] GameObject easterHead;
    [SerializeField] GameObject treetop;
    [SerializeField] GameObject tree;
    AudioSource source;
    [SerializeField] AudioClip eruptSound;
    [SerializeField] AudioClip corkStopSound;
    [SerializeField] AudioClip corkLaunchSound;
    bool eruption;
    GameObject corkInside;
    Animator anim;
    bool activated;
    bool pillar;

    void Start()
    {
        anim = vulcano.GetComponent<Animator>();
        source = gameObject.GetComponent<AudioSource>();
    }

    void Update()
    {
        if (eruption)
        {
            // Keeps the plugged cork fixed at the vent point on every frame while eruption holds.
            corkInside.transform.position = transformPoint.transform.position;
            anim.SetBool("Erupt", true);
        }
    }

    private void OnTriggerStay(Collider col)
    {
        // The !eruption check stops the plug sequence from re-running each physics step.
        if (col.gameObject.transform.parent != null && col.gameObject.transform.parent.gameObject == cork && cork.GetComponent<ScaleObject>().GetSize() == 2 && !eruption)
        {
            source.PlayOneShot(corkStopSound, 0.7f);
            corkModel.GetComponent<Collider>().enabled = false;
            // The parent checked above is the cork itself, so corkInside and cork refer to the
            // same object here.
            corkInside = col.gameObject.transform.parent.gameObject;
            smoke.SetActive(false);
            col.gameObject.transform.parent.gameObject.GetComponent<Rigidbody>().isKinematic = true;
            col.gameObject.transform.parent.gameObject.GetComponent<ScaleObject>().cantScaleSet();
            col.gameObject.transform.parent.gameObject.GetComponent<ScaleObject>().CantSelectSet();
            eruption = true;
        }
    }

    public void CalmVulcano()
    {
        // Clearing eruption first stops Update from pinning the cork, so the force below can
        // launch it.
        eruption = false;
        volcanoEruption.Play();
        source.PlayOneShot(eruptSound, 0.5f);
        source.PlayOneShot(corkLaunchSound, 0.7f);
        cam.transform.DOShakePosition(1, 1, 10, 90, false, true);
        smoke.SetActive(true);
        cork.GetComponent<Rigidbody>().isKinematic = false;
        cork.GetComponent<Rigidbody>().AddForce(new Vector3(5000, 32000, 1000));

        // This part runs on the first call only: the head and tree lose their colliders, their top
        // pieces are unparented and given free rigidbodies, and the head top is pushed along Z.
        if (!activated)
        {
            easterHead.GetComponent<Collider>().enabled = false;
            easterHead.GetComponent<EasterHead>().SetCanBlow();
            tree.GetComponent<Collider>().enabled = false;
            easterHeadTop.transform.parent = null;
            treetop.transform.parent = null;
            treetop.GetComponent<Rigidbody>().isKinematic = false;
            treetop.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
            easterHeadTop.GetComponent<Rigidbody>().isKinematic = false;
            easterHeadTop.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
            easterHeadTop.GetComponent<Rigidbody>().AddForce(new Vector3(0, 0, 12000));
            activated = true;
        }
    }

    public void ActivatePillar()
    {
        // Only the first call shows and launches the pillar; later calls do nothing.
        if (!pillar)
        {
            volcanoPillar.SetActive(true);
            volcanoPillar.transform.DOScale(new Vector3(0.4f,0.4f,0.4f), 0.5f);
            volcanoPillar.GetComponent<Rigidbody>().AddForce(new Vector3(-5000,20000,0));
            pillar = true;
        }
        
    }

    public void SetCorkColliderActive()
    {
        anim.SetBool("Erupt", false);
        corkModel.GetComponent<Collider>().enabled = true;
        cork.GetComponent<ScaleObject>().CanSelect();
        cork.GetComponent<ScaleObject>().canScaleSet();
    }
}
