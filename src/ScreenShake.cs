/*
 * Shakes this object's position for two seconds when the horn reaches size 2. Shrinking the horn
 * rearms it, but a new shake waits until the three-second shakeTimer has run down.
 */
using UnityEngine;
using DG.Tweening;

public class ScreenShake : MonoBehaviour
{
    [SerializeField]
    private GameObject horn;

    private float shakeTimer;

    private bool activated;

    void FixedUpdate()
    {
        if(shakeTimer <= 3)
        {
            shakeTimer -= Time.deltaTime;
        }

        if(horn.GetComponent<ScaleObject>().GetSize() == 2 && shakeTimer <= 0 && !activated)
        {
            gameObject.transform.DOShakePosition(2, 1, 10, 90,false, true);
            shakeTimer = 3;
            activated = true;
        }
        else if(horn.GetComponent<ScaleObject>().GetSize() < 2)
        {
            activated = false;
        }
    }
}
