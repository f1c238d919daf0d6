/*
 * Steps a title sequence from the function keys, each press playing the same clip. F1 pops
 * sizeable to full scale, and F2 shows otherText and the puzzle panel. F3 grows the text to double
 * scale and swaps puzzle for explore. F4 grows it to triple scale and swaps explore for resize.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.SceneManagement;

public class TrailerIntro : MonoBehaviour
{
    public GameObject sizeable;
    public GameObject otherText;
    public GameObject puzzle;
    public GameObject explore;
    public GameObject resize;
    
    AudioSource source;
    public AudioClip clip;
    // Start is called before the first frame update
    void Start()
    {
        source = gameObject.GetComponent<AudioSource>();
    }

    // Update is called once per frame
    void Update()
    {
        // The keys are checked independently, so they can be pressed in any order or repeated; a
        // repeat replays the tween and the sound.
        if(Input.GetKeyDown(KeyCode.F1))
        {
            sizeable.transform.DOScale(new Vector3(1, 1, 1), 0.2f).SetEase(Ease.OutBack);
            source.PlayOneShot(clip, 0.7f);
        }
        if(Input.GetKeyDown(KeyCode.F2))
        {
            otherText.transform.DOScale(new Vector3(1, 1, 1), 0.2f).SetEase(Ease.OutBack);
            puzzle.SetActive(true);
            source.PlayOneShot(clip, 0.7f);
        }
        if(Input.GetKeyDown(KeyCode.F3))
        {
            otherText.transform.DOScale(new Vector3(2, 2, 2), 0.2f).SetEase(Ease.OutBack);
            puzzle.SetActive(false);
            explore.SetActive(true);
            source.PlayOneShot(clip, 0.7f);
        }
        if(Input.GetKeyDown(KeyCode.F4))
        {
            otherText.transform.DOScale(new Vector3(3, 3, 3), 0.2f).SetEase(Ease.OutBack);
            explore.SetActive(false);
            resize.SetActive(true);
            source.PlayOneShot(clip, 0.7f);
        }
    }
}
