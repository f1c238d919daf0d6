/*
 * The first time the building reaches size 2, activates the clouds and, if resizeCloud is set,
 * pops them to half scale with an overshoot over half a second.
 */
using UnityEngine;
using DG.Tweening;

public class SkyScraper : MonoBehaviour
{
    [SerializeField]
    private GameObject clouds;

    [SerializeField]
    private bool resizeCloud = true;

    private bool activated;

    // Update is called once per frame
    void Update()
    {
        if(gameObject.GetComponent<ScaleObject>().GetSize() == 2 && !activated)
        {
            clouds.SetActive(true);
            if(resizeCloud){
                clouds.transform.DOScale(new Vector3(0.5f, 0.5f, 0.5f), 0.5f).SetEase(Ease.OutBack);
            }
            activated = true;
        }

    }
}
