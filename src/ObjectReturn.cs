/*
 * Moves any object on layer 12 that enters this trigger to the return point's position.
 */
using UnityEngine;

public class ObjectReturn : MonoBehaviour
{
    [SerializeField] private GameObject returnPoint;
    [SerializeField] private GameObject objectEmpty;
    void OnTriggerEnter(Collider col)
    {
        if(col.gameObject.layer == 12)
        {
            col.gameObject.transform.position = returnPoint.transform.position;
        }
    }
}
