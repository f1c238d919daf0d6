/*
 * Locks the house against scaling and selection while the object found as "CannonBall" sits in
 * this trigger. After the timer has counted down from timerValue, it respawns the ball through
 * GolfBall and unlocks the house. Update looks the ball up by name every frame. While nothing has
 * collided, it unlocks the house and resets the timer on every frame.
 */
using UnityEngine;

public class CannonBallTransform : MonoBehaviour
{
    [SerializeField]
    GameObject house;
    [SerializeField]
    GameObject cannonball;

    [SerializeField]
    float timerValue;
    [SerializeField]
    float timer;

    [SerializeField]
    bool collided;

    void FixedUpdate()
    {
        // Counts down only after a hit. Update checks for timer <= 0, which ends the wait and
        // restores timerValue.
        if(collided && timer <= timerValue)
        {
            timer -= Time.deltaTime;
        }
    }

    private void Update()
    {
        cannonball = GameObject.Find("CannonBall");

        if (collided && timer <= 0)
        {
            cannonball.GetComponent<GolfBall>().RespawnBall();
            timer = timerValue;
            collided = false;
        }

        if (!collided)
        {
            house.GetComponent<ScaleObject>().canScaleSet();
            house.GetComponent<ScaleObject>().CanSelect();
            timer = timerValue;
        }
    }

    private void OnTriggerStay(Collider col)
    {
        if(col.gameObject == cannonball && !collided)
        {
            house.GetComponent<ScaleObject>().cantScaleSet();
            house.GetComponent<ScaleObject>().CantSelectSet();
            collided = true;
        }
    }

    private void OnTriggerExit(Collider col)
    {
        if(col.gameObject == cannonball)
        {
            house.GetComponent<ScaleObject>().canScaleSet();
            house.GetComponent<ScaleObject>().CanSelect();
            collided = false;
            timer = timerValue;
        }
    }
}
