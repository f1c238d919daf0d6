/*
 * Swaps the closed flower for the open one and grows it with a bouncy tween, once. This happens
 * when the named projectile enters while the fountain has the required size and both bushes are at
 * size 1 or below.
 */
using DG.Tweening;
using UnityEngine;

public class OpenFlower : MonoBehaviour
{
    [SerializeField] private GameObject openFlower, closedFlower, fountain;
    [SerializeField] private string projectileName;
    [SerializeField] private int requiredSize;

    [SerializeField] private GameObject bush1, bush2;

    private bool activated;
    void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.name == projectileName && fountain.GetComponent<ScaleObject>().GetSize() == requiredSize && !activated && bush1.GetComponent<ScaleObject>().GetSize() <= 1 && bush2.GetComponent<ScaleObject>().GetSize() <= 1)
        {
            openFlower.SetActive(true);
            closedFlower.SetActive(false);
            openFlower.transform.DOScale(new Vector3(0.55f, 0.55f, 0.55f), 0.3f).SetEase(Ease.OutBack);
            activated = true;
        }
    }
}
