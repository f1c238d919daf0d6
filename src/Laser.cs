/*
 * Each frame, shows and grows the UFO's beam while the UFO is held, putting it and the cow point
 * on layer 14, and shrinks and hides it otherwise. The layer changes persist after release.
 */
using UnityEngine;
using DG.Tweening;

public class Laser : MonoBehaviour
{
    [SerializeField] GameObject ufo;
    [SerializeField] GameObject laserBeam;
    [SerializeField] GameObject cowPoint;

    void Update()
    {
        if (ufo.GetComponent<ScaleObject>().isPickedUp())
        {
            cowPoint.layer = 14;
            laserBeam.SetActive(true);
            laserBeam.transform.DOScale(new Vector3(1, 1, 0.8f), 0.3f);
            laserBeam.layer = 14;
        }
        else
        {
            laserBeam.transform.DOScale(new Vector3(0.1f, 0.1f, 0.1f), 0.3f);
            laserBeam.SetActive(false);
            
        }
    }
}
