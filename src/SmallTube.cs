/*
 * Adds one to the pippin fountain's counter when the named object enters and takes it back when it
 * leaves. didPlus keeps each tube's share to at most one.
 */
using UnityEngine;

public class SmallTube : MonoBehaviour
{
    [SerializeField] private string objectName;
    [SerializeField] private GameObject pippinFountain;
    private bool didPlus;
    void OnTriggerEnter(Collider col)
    {
        if(col.gameObject.name == objectName && !didPlus)
        {
            pippinFountain.GetComponent<PippinFountain>().PlusCounter();
            didPlus = true;
        }
    }
    void OnTriggerExit(Collider col)
    {
        if (col.gameObject.name == objectName && didPlus)
        {
            pippinFountain.GetComponent<PippinFountain>().MinCounter();
            didPlus = false;
        }
    }
}
