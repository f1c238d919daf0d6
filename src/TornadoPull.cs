/*
 * Pulls this rigidbody toward the tornado point each frame while the cloud is at size 2. Scalable
 * objects are pulled only when no larger than requiredSize, and larger ones shake every 0.6
 * seconds; objects flagged nonScaleObject are always pulled. keepRestrictions keeps existing
 * constraints and skips the shake, and SetCantPull stops all pulling.
 */
using UnityEngine;
using DG.Tweening;

public class TornadoPull : MonoBehaviour
{
    [SerializeField] GameObject cloud;
    [SerializeField] GameObject tornadoPoint;
    [SerializeField] float forceFactor = 5000f;
    [SerializeField] int requiredSize;
    float shakeTimer;
    [SerializeField] bool nonScaleObject;
    [SerializeField] bool keepRestrictions;
    bool cantPull;

    void FixedUpdate()
    {
        // The timer never rises above 0.6, so it counts down every physics step; Update shakes the
        // object once the timer is at or below zero and then rearms it.
        if(shakeTimer <= 0.6f)
        {
            shakeTimer -= Time.deltaTime;
        }
    }

    void Update()
    {
        if (keepRestrictions == false)
        {
            if (cloud.GetComponent<ScaleObject>().GetSize() == 2 && nonScaleObject == false && cantPull == false)
            {
                if (gameObject.GetComponent<ScaleObject>().GetSize() <= requiredSize)
                {
                    // Force grows with distance: an object 2 units away, with forceFactor 5000 and
                    // a 0.016 s smoothed frame, gets a push of 160 along that line.
                    gameObject.GetComponent<Rigidbody>().AddForce((tornadoPoint.transform.position - transform.position) * forceFactor * Time.smoothDeltaTime);
                    
                    // A static object is released here so the force can move it: its constraints
                    // are cleared and kinematic is turned off.
                    if (gameObject.GetComponent<ScaleObject>().IsObjectStatic())
                    {
                        gameObject.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
                        gameObject.GetComponent<Rigidbody>().isKinematic = false;
                    }
                }
                else if(cloud.GetComponent<ScaleObject>().GetSize() == 2 && gameObject.GetComponent<ScaleObject>().GetSize() > requiredSize)
                {
                    if (shakeTimer <= 0)
                    {
                        gameObject.transform.DOShakeRotation(0.5f, 2, 10, 90, true);
                        shakeTimer = 0.6f;
                    }
                }

            }
            else if (cloud.GetComponent<ScaleObject>().GetSize() == 2 && nonScaleObject == true && cantPull == false)
            {
                gameObject.GetComponent<Rigidbody>().AddForce((tornadoPoint.transform.position - transform.position) * forceFactor * Time.smoothDeltaTime);
                gameObject.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
                gameObject.GetComponent<Rigidbody>().isKinematic = false;
            }
        }
        else if (keepRestrictions == true && cantPull== false)
        {
            // This branch turns kinematic off but leaves the rigidbody's constraints as they are,
            // and has no shake for objects that are too large.
            if (cloud.GetComponent<ScaleObject>().GetSize() == 2 && nonScaleObject == false)
            {
                if (gameObject.GetComponent<ScaleObject>().GetSize() <= requiredSize)
                {
                    gameObject.GetComponent<Rigidbody>().AddForce((tornadoPoint.transform.position - transform.position) * forceFactor * Time.smoothDeltaTime);

                    if (gameObject.GetComponent<ScaleObject>().IsObjectStatic())
                    {
                        gameObject.GetComponent<Rigidbody>().isKinematic = false;
                    }
                }
            }
            else if (cloud.GetComponent<ScaleObject>().GetSize() == 2 && nonScaleObject == true)
            {
                gameObject.GetComponent<Rigidbody>().AddForce((tornadoPoint.transform.position - transform.position) * forceFactor * Time.smoothDeltaTime);
                gameObject.GetComponent<Rigidbody>().isKinematic = false;
            }
        }
        
    }

    /// <summary>
    /// Permanent, because nothing in this class resets cantPull.
    /// </summary>
    public void SetCantPull()
    {
        cantPull = true;
    }
}
