/*
 * Once the cover is shrunk to size 0, it locks its own scaling and selection and turns coverObj's
 * collider into a trigger, so objects pass through.
 */
using UnityEngine;

public class ManholeCover : MonoBehaviour
{
    [SerializeField]
    private GameObject coverObj;
    
    void Update()
    {
        if(gameObject.GetComponent<ScaleObject>().GetSize() == 0)
        {
            gameObject.GetComponent<ScaleObject>().cantScaleSet();
            gameObject.GetComponent<ScaleObject>().CantSelectSet();
            coverObj.GetComponent<Collider>().isTrigger = true;
        }
    }
}
