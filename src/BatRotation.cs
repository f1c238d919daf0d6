/*
 * Spins this object every frame about Y, or about Z when otherRot is set, until SetCantRotate
 * stops it for good.
 */
using UnityEngine;
using DG.Tweening;

public class BatRotation : MonoBehaviour
{
    [SerializeField] private float rotAmount;
    [SerializeField] private bool otherRot;
    private bool cantRotate;

    //Set cloth bat rotation based on wind speed
    private void Update()
    {
        if (!cantRotate)
        {
            if (!otherRot)
            {
                // Multiplying by deltaTime makes rotAmount degrees per second; for example, 90
                // gives a quarter turn each second at any frame rate.
                transform.Rotate(0, rotAmount * Time.deltaTime, 0);
            }
            else
            {
                transform.Rotate(0, 0, rotAmount * Time.deltaTime);
            }
        }
    }

    //Setter
    public void SetRotAmount(float newValue)
    {
        rotAmount = newValue;
    }

    public void SetCantRotate()
    {
        cantRotate = true;
    }
}
