/*
 * Shrinks this snow toward scale 0.01 while otherObj is at size 1 or more (with meltWithSize set),
 * or while a campfire of size 1 or 2 sits in its trigger. Entering with such a campfire starts the
 * melting particles, and any trigger exit halts both.
 */
using UnityEngine;
using DG.Tweening;

public class Avalanche : MonoBehaviour
{
    [SerializeField]
    private GameObject horn;
    
    [SerializeField]
    private GameObject campfire;

    [SerializeField]
    private GameObject otherObj;

    [SerializeField]
    private AudioClip melting;

    [SerializeField]
    private ParticleSystem meltingSnow;

    [SerializeField]
    private bool meltWithSize;

    private bool melt;
    private void Update() {
        if(otherObj.GetComponent<ScaleObject>().GetSize() >= 1 && meltWithSize && !melt)
        {
            gameObject.transform.DOScale(new Vector3(0.01f, 0.01f, 0.01f), 10);
            melt = true;
        }
        else if(otherObj.GetComponent<ScaleObject>().GetSize() == 0 && meltWithSize && melt)
        {
            gameObject.transform.DOKill();
            melt = false;
        }
    }

    private void OnTriggerStay(Collider col) {
        if(((col.gameObject == campfire) && campfire.GetComponent<ScaleObject>().GetSize() == 1) || 
            (col.gameObject == campfire) && campfire.GetComponent<ScaleObject>().GetSize() == 2)
        {
            // Called on every physics step while the campfire stays, so a fresh 7-second tween
            // starts from the current scale each time.
            gameObject.transform.DOScale(new Vector3(0.01f, 0.01f, 0.01f), 7);
        }
    }

    private void OnTriggerEnter(Collider col) {
        if(((col.gameObject == campfire) && campfire.GetComponent<ScaleObject>().GetSize() == 1) || 
            (col.gameObject == campfire) && campfire.GetComponent<ScaleObject>().GetSize() == 2)
        {
            meltingSnow.Play();
        }
    }
    
    private void OnTriggerExit(Collider col) {
        // Any collider leaving, not only the campfire, stops the melt and the particles; a melt
        // driven by otherObj's size starts again on the next frame.
        gameObject.transform.DOKill();
        melt = false;
        meltingSnow.Stop();
    }
}
