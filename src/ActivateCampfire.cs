/*
 * Once this object's ScaleObject reports size 2, switches the fire on, pops it to 1.5 scale with
 * an overshoot ease over 0.3 seconds and plays the spawn sound.
 */
using UnityEngine;
using DG.Tweening;

public class ActivateCampfire : MonoBehaviour
{   
    [SerializeField]
    private GameObject fire;
    
    AudioSource source;
    [SerializeField]
    private AudioClip spawnSound;

    private bool activated = false;
    // Start is called before the first frame update
    void Start()
    {
        source = gameObject.GetComponent<AudioSource>();
    }

    // Update is called once per frame
    void Update()
    {
        if(gameObject.GetComponent<ScaleObject>().GetSize() == 2 && !activated)
        {
            fire.SetActive(true);
            fire.transform.DOScale(new Vector3(1.5f, 1.5f, 1.5f), 0.3f).SetEase(Ease.OutBack);
            source.PlayOneShot(spawnSound, 0.7f);
            // Latches so the effect runs only on the first frame at size 2; shrinking later leaves
            // the fire on.
            activated = true;
        }
    }
}
