/*
 * Lets the penguin eat this heap: on first contact by the penguin or a direct child of it, plays
 * the eating sound, shrinks the heap and grows the hidden object to resizeSize.
 */
using DG.Tweening;
using UnityEngine;

public class FishHeap : MonoBehaviour
{
    [SerializeField] private GameObject hiddenObject;

    [SerializeField] private GameObject penguin;

    [SerializeField] private AudioClip eatingSound;

    bool eaten;

    [SerializeField] private float resizeSize;
    
    private void OnTriggerEnter(Collider col)
    {
        // && binds tighter than ||, so the eaten check applies to both alternatives.
        if (col.gameObject == penguin && !eaten || col.gameObject.transform.parent != null && col.gameObject.transform.parent.gameObject == penguin && !eaten)
        {
            gameObject.GetComponent<AudioSource>().PlayOneShot(eatingSound, .7f);
            gameObject.transform.DOScale(new Vector3(.001f, .001f, .001f), .5f);
            hiddenObject.SetActive(true);
            
            hiddenObject.transform.DOScale(new Vector3(resizeSize, resizeSize, resizeSize), .5f);
            eaten = true;
        }
    }
}
