using UnityEngine;

/// <summary>
/// Keeps the ball parented to this moving surface, or to parentObj, while it is inside the trigger.
/// </summary>
public class StayOnLayer : MonoBehaviour
{
    [SerializeField]
    private GameObject golfball;
    [SerializeField]
    private GameObject parentObj;

    private void OnTriggerStay(Collider col)
    {
        if(col.gameObject == golfball)
        {
            //If there is no parent object script these balls to the boat the objects are on
            //If a mother object is found in the inspector it will overpower that
            if(parentObj)
                golfball.transform.parent = parentObj.transform;
            else
                golfball.transform.parent = gameObject.transform;
        }
    }

    private void OnTriggerExit(Collider col)
    {
        if(col.gameObject == golfball)
        {
            // With no parentObj, GolfBall moves the ball back under the Objects root as it leaves
            // its layer.
            if(parentObj)
                golfball.transform.parent = parentObj.transform;
        }
    }

}
