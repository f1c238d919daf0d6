/*
 * Keeps the object glued to the point until it is first picked up or doesntFollow is set. The
 * first pickup latches following off and activates col.
 */
using UnityEngine;

public class Movestatue : MonoBehaviour
{
    [SerializeField] GameObject point;
    [SerializeField] GameObject col;

  
    bool dontfollow;
    [SerializeField] bool doesntFollow;



    void FixedUpdate()
    {
        if(gameObject.GetComponent<ScaleObject>().isPickedUp())
        {
            dontfollow = true;
            col.SetActive(true);
        }
        if (!dontfollow && !doesntFollow) {
            gameObject.transform.position = point.transform.position;

        }
       

    }
}
