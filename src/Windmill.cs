/*
 * Spins the blades about Y each frame, at idle speed for the main menu copy. Otherwise, a size-2
 * front cloud, which is checked first, or else a size-2 right cloud switches the blades to wind
 * speed and turns the windmill toward that cloud's Z angle. With neither, the blades drop back to
 * idle speed, but the windmill is not turned back.
 */
using UnityEngine;
using DG.Tweening;


public class Windmill : MonoBehaviour
{
    //Objects
    [SerializeField] private GameObject frontCloud;
    [SerializeField] private GameObject rightCloud;
    [SerializeField] private GameObject blades;

    //Rotation variables
    [SerializeField] private float bladesRotAmountWind;
    [SerializeField] private float bladesRotAmountIdle;
    [SerializeField] private float rotValueFront;
    [SerializeField] private float rotValueRight;

    //Check
    [SerializeField] private bool mainmenuWindmill;

    private void Update()
    {
        if (mainmenuWindmill)
        {
            blades.transform.Rotate(0f, bladesRotAmountIdle * Time.deltaTime, 0f);
        }
        else
        {
            //If the windmill is facing the cloud, start rotating
            if (frontCloud.GetComponent<ScaleObject>().GetSize() == 2)
            {
                blades.transform.Rotate(0f, bladesRotAmountWind * Time.deltaTime, 0f);
                // A new 2 s rotate tween toward the same target starts on each frame that the
                // cloud stays at size 2.
                transform.DOLocalRotate(new Vector3(-90, 0, rotValueFront), 2);
            }
            //Same with the right cloud
            else if (rightCloud.GetComponent<ScaleObject>().GetSize() == 2)
            {
                blades.transform.Rotate(0f, bladesRotAmountWind * Time.deltaTime, 0f);
                transform.DOLocalRotate(new Vector3(-90, 0, rotValueRight), 2);
            }
            //Else just rotate at idle speed
            else
            {
                blades.transform.Rotate(0f, bladesRotAmountIdle * Time.deltaTime, 0f);
            }
        }
    }
}
