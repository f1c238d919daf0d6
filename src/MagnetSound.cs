/*
 * Maps the magnet's size to a target volume of 0, 0.5 or 0.9 and tweens the source toward it over
 * one second, starting a new fade tween every frame.
 */
using DG.Tweening;
using UnityEngine;

public class MagnetSound : MonoBehaviour
{
    [SerializeField] private GameObject magnet;

    [SerializeField] private AudioSource source;
    
    // Update is called once per frame
    void Update()
    {
        if (magnet.GetComponent<ScaleObject>().GetSize() == 0)
        {
            source.DOFade(0, 1);
        }
        else if(magnet.GetComponent<ScaleObject>().GetSize() == 1)
        {
            source.DOFade(.5f, 1);
        }
        else if (magnet.GetComponent<ScaleObject>().GetSize() == 2)
        {
            source.DOFade(.9f, 1);
        }
    }
}
