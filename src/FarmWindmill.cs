/*
 * Spins the windmill blades around their Y axis at a rate picked by the cloud's scale size: 0, 1
 * and 2 select the low, mid and high rate, and any other size leaves them still.
 */
using UnityEngine;

public class FarmWindmill : MonoBehaviour
{
    [SerializeField] GameObject clouds;
    [SerializeField] GameObject blades;
    [SerializeField] float bladesRotAmountWind_Low;
    [SerializeField] float bladesRotAmountWind_Mid;
    [SerializeField] float bladesRotAmountWind_High;

    void Update()
    {

        if(clouds.GetComponent<ScaleObject>().GetSize() == 0)
        {
            // Rates are degrees per second; for example, 90 turns the blades 1.5 degrees per frame
            // at 60 fps.
            blades.transform.Rotate(0, -bladesRotAmountWind_Low * Time.deltaTime,0);
        }
        else if (clouds.GetComponent<ScaleObject>().GetSize() == 1)
        {
            blades.transform.Rotate(0, -bladesRotAmountWind_Mid * Time.deltaTime, 0);
        }
        else if (clouds.GetComponent<ScaleObject>().GetSize() == 2)
        {
            blades.transform.Rotate(0, -bladesRotAmountWind_High * Time.deltaTime, 0);
        }

    }
}
