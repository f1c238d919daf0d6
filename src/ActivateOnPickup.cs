/*
 * Enables a linked object and tweens its scale to a uniform size with an overshooting ease. This
 * happens once, on the first frame this object's ScaleObject reports that it is picked up.
 */
using UnityEngine;
using DG.Tweening;

public class ActivateOnPickup : MonoBehaviour
{
    [SerializeField]
    GameObject activateObject;
    [SerializeField]
    float size;
    bool activated = false;
    // Update is called once per frame
    void Update()
    {
        if (this.gameObject.GetComponent<ScaleObject>().isPickedUp() && !activated)
        {
            activateObject.SetActive(true);
            activateObject.transform.DOScale(new Vector3(size, size, size), 0.3f).SetEase(Ease.OutBack);
            activated = true;
        }
    }
}
