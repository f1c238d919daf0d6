/*
 * Swaps this lid for its broken version when an object with the configured name collides with it.
 */
using UnityEngine;
using DG.Tweening;

public class TombLid : MonoBehaviour
{
    [SerializeField]
    private string objName;

    [SerializeField]
    private GameObject brokenlid;

    void OnCollisionEnter(Collision col)
    {
        if(col.gameObject.name == objName)
        {
            brokenlid.SetActive(true);
            this.gameObject.SetActive(false);
        }
    }
}
