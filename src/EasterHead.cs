/*
 * Plays one note and one wind burst each time the ScaleObject size on this object changes to a new
 * value: size 0 plays the high note, 1 the mid note and 2 the low note. The three flags record
 * which note played last, so a size that stays the same doesn't replay its note every frame.
 * SetCanBlow turns this off for good.
 */
using UnityEngine;
using DG.Tweening;

public class EasterHead : MonoBehaviour
{
    [SerializeField] private AudioClip highNote;
    [SerializeField] private AudioClip midNote;
    [SerializeField] private AudioClip lowNote;
    [SerializeField] private ParticleSystem wind;

    AudioSource source;

    /// <summary>
    /// These are serialized, so their starting values can hold back the first note; for example,
    /// high set to true at start means size 0 plays nothing until another size has played.
    /// </summary>
    [SerializeField] bool high;
    [SerializeField] bool mid;
    [SerializeField] bool low;

    void Start()
    {
        source = gameObject.GetComponent<AudioSource>();
    }

    void Update()
    {
        if (canBlow)
        {
            if (gameObject.GetComponent<ScaleObject>().GetSize() == 0 && !high)
            {
                source.PlayOneShot(highNote, 0.8f);
                wind.Play();
                mid = false;
                low = false;
                high = true;
            }
            else if (gameObject.GetComponent<ScaleObject>().GetSize() == 1 && !mid)
            {
                source.PlayOneShot(midNote, 0.8f);
                wind.Play();
                high = false;
                low = false;
                mid = true;
            }
            else if (gameObject.GetComponent<ScaleObject>().GetSize() == 2 && !low)
            {
                source.PlayOneShot(lowNote, 0.8f);
                wind.Play();
                high = false;
                mid = false;
                low = true;
            }
        }
    }

    bool canBlow = true;

    public void SetCanBlow()
    {
        canBlow = false;
    }
}
