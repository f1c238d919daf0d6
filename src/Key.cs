/*
 * Each frame, enables keyholeCollider while the house's ScaleObject size is 0 and disables it at
 * size 1 or above.
 */
using UnityEngine;
using DG.Tweening;

public class Key : MonoBehaviour
{
    [SerializeField] private GameObject keyholeCollider;
    [SerializeField] private GameObject house;

    private void Update()
    {
        //Activate the keyhole
        if(house.GetComponent<ScaleObject>().GetSize() == 0)
        {
            keyholeCollider.SetActive(true);
        }
        //Once it is open, deacrtivate the keyhole
        else if(house.GetComponent<ScaleObject>().GetSize() >= 1)
        {
            keyholeCollider.SetActive(false);
        }
    }
}
