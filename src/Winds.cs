/*
 * Each frame, shows one wind object chosen from the two clouds' sizes: the front cloud at size 2
 * wins, then the right cloud at size 2, and both cases fade the AudioSource up to 0.7. A right
 * cloud at size 1 shows noWind and fades the volume to 0 over 1 s. Any other case shows noWind and
 * cuts the volume to 0 at once.
 */
using UnityEngine;
using DG.Tweening;

public class Winds : MonoBehaviour
{
    //Wind Objects
    [SerializeField] private GameObject frontWind;
    [SerializeField] private GameObject rightWind;
    [SerializeField] private GameObject noWind;

    //Cloud Objects
    [SerializeField] private GameObject rightCloud;
    [SerializeField] private GameObject frontCloud;

    private AudioSource source;

    private void Start()
    {
        source = gameObject.GetComponent<AudioSource>();
    }


    private void Update()
    {
        //If front cloud is smallest, activate the windmill
        if (frontCloud.GetComponent<ScaleObject>().GetSize() == 2)
        {
            source.DOFade(0.7f, 1f);
            rightWind.SetActive(false);
            frontWind.SetActive(true);
            noWind.SetActive(false);
        }
        //Same with right cloud
        else if (rightCloud.GetComponent<ScaleObject>().GetSize() == 2)
        {
            source.DOFade(0.7f, 1f);
            rightWind.SetActive(true);
            frontWind.SetActive(false);
            noWind.SetActive(false);
        }
        else if (rightCloud.GetComponent<ScaleObject>().GetSize() == 1)
        {
            source.DOFade(0f, 1f);
            rightWind.SetActive(false);
            frontWind.SetActive(false);
            noWind.SetActive(true);
        }
        //If both clouds aren't in range, don't activate the windmill
        else
        {
            rightWind.SetActive(false);
            frontWind.SetActive(false);
            noWind.SetActive(true);
            // DOKill first stops any running fade, so it cannot raise the volume again after it is
            // set to 0.
            source.DOKill();
            source.volume = 0f;
        }
    }
}
