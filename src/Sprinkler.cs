/*
 * Counts tubes reported through PlusTube and fires a one-time effect when the count reaches its
 * target. A sprinkler at exactly three tubes sprays water, grows the corn and reveals a shrinking
 * pillar. A drainage pipe at exactly five plays a suck sound and grows the water block.
 */
using UnityEngine;
using DG.Tweening;

public class Sprinkler : MonoBehaviour
{
    int tubeCounter;
    AudioSource source;
    [SerializeField] ParticleSystem water;
    [SerializeField] AudioClip waterSound;
    [SerializeField] AudioClip suckSound;
    [SerializeField] GameObject corn;
    [SerializeField] GameObject pillar;
    [SerializeField] GameObject waterBlock;
    bool activated;
    [SerializeField] bool drainagePipe;

    // Start is called before the first frame update
    void Start()
    {
        source = gameObject.GetComponent<AudioSource>();
    }

    // Update is called once per frame
    void Update()
    {
        if(tubeCounter == 3 && activated == false && drainagePipe == false)
        {
            water.Play();
            source.PlayOneShot(waterSound, 0.7f);
            corn.transform.DOScale(new Vector3(2.5f,2.5f,2.5f), 5);
            pillar.SetActive(true);
            pillar.transform.DOScale(new Vector3(0.1f, 0.1f,0.1f), 5);
            activated = true;
        }
        else if (tubeCounter == 5 && activated == false && drainagePipe == true)
        {
            source.PlayOneShot(suckSound, 0.5f);
            waterBlock.transform.DOScale(new Vector3(6, 6, 2.3f), 4);
            activated = true;
        }
    }

    public void PlusTube()
    {
        tubeCounter++;
    }

    /// <summary>
    /// Lets other scripts check whether the one-time effect has already played.
    /// </summary>
    public bool GetActivated()
    {
        return activated;
    }
}
