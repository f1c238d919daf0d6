/*
 * Checked every frame: puts this object on layer 12 while the sun's ScaleObject size is 0, and on
 * layer 10 at any larger size.
 */
using UnityEngine;

public class UnfreezeWater : MonoBehaviour
{
    [SerializeField]
    GameObject sun;

    // Update is called once per frame
    void Update()
    {
        if (sun.GetComponent<ScaleObject>().GetSize() == 0)
        {
            this.gameObject.layer = 12;
        }
        else if (sun.GetComponent<ScaleObject>().GetSize() >= 1)
        {
            this.gameObject.layer = 10;
        }
    }
}
