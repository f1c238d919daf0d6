/*
 * Plays a one-time reveal. activateReveal sets a flag, and the next Update either tweens the
 * object's world Y position to tweenAmount when moveY is set, or gives it a short shake around Y;
 * secretClip plays either way. reset tweens Y to resetAmount and plays the clip again.
 */
using UnityEngine;
using DG.Tweening;

public class SecretActivate : MonoBehaviour
{
    private bool reveal;
    private bool revealed;

    [Header("Object Specifications")]
    [SerializeField]
    private bool moveY;

    [Header("Tween Values")]
    [SerializeField]
    private float tweenAmount;

    [SerializeField]
    private float resetAmount;

    [SerializeField]
    private float animDuration;

    [Header("Audio")]
    [SerializeField]
    private AudioClip secretClip;
    private AudioSource source;

    // Start is called before the first frame update
    void Start()
    {
        source = this.gameObject.GetComponent<AudioSource>();
    }

    // Update is called once per frame
    void Update()
    {
        // revealed latches so the tween and sound start only once; reset does not clear it.
        if(reveal && (moveY == true) && !revealed)
        {
            this.gameObject.transform.DOMoveY(tweenAmount, animDuration);
            source.PlayOneShot(secretClip, 0.7f);
            revealed = true;
        }
        else if(reveal && !revealed)
        {
            this.gameObject.transform.DOShakeRotation(0.3f, new Vector3(0, 10), 10, 90, true);
            source.PlayOneShot(secretClip, 0.7f);
            revealed = true;
        }
    }

    public void activateReveal()
    {
        reveal = true;
    }

    public void reset()
    {
        this.gameObject.transform.DOMoveY(resetAmount, animDuration);
        source.PlayOneShot(secretClip, 0.7f);
    }

    public bool isRevealed()
    {
        return reveal;
    }
}
