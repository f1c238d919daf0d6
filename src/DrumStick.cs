/*
 * Every 5 seconds, starting at the first physics step, punches its rotation by -60 degrees about Y
 * over 1 second.
 */
using UnityEngine;
using DG.Tweening;

public class DrumStick : MonoBehaviour
{
    //Punch shake every 5 seconds
    private float timer = 0f;

    private void FixedUpdate()
    {
        if(timer >= 0f)
        {
            timer -= Time.deltaTime;
        }

        if(timer <= 0f)
        {
            gameObject.transform.DOPunchRotation(new Vector3(0, -60, 0), 1f, 5, 1f);
            timer = 5f;
        }
    }
}
