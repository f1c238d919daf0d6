/*
 * Drives a red light's look from the windmill's power level. Each frame it hands one set of three
 * forms (off, flickering or on) to ChangeForm1, ChangeForm2 and ChangeForm3 and switches the other
 * two sets off. Level 1 or below picks the off set, 2 the flickering set and 3 the on set; other
 * levels change nothing.
 */
using UnityEngine;

public class RedLightPower : MonoBehaviour
{
    [SerializeField]
    private GameObject LightObject;

    private ObjectChangeWithSize redLight;

    [SerializeField]
    private GameObject windmill;

    private WindmillBlades power;

    [SerializeField]
    private GameObject onForm1;

    [SerializeField]
    private GameObject onForm2;

    [SerializeField]
    private GameObject onForm3;

    [SerializeField]
    private GameObject flickerForm1;

    [SerializeField]
    private GameObject flickerForm2;

    [SerializeField]
    private GameObject flickerForm3;

    [SerializeField]
    private GameObject offForm1;

    [SerializeField]
    private GameObject offForm2;

    [SerializeField]
    private GameObject offForm3;
    
    void Start()
    {   
        // Both lookups happen once here, so LightObject and windmill must already carry these
        // components when the scene starts.
        redLight = LightObject.GetComponent<ObjectChangeWithSize>();
        power = windmill.GetComponent<WindmillBlades>();
    }

    void Update()
    {
        if(power.GetPowerLvl() <= 1){
            redLight.ChangeForm1(offForm1);
            redLight.ChangeForm2(offForm2);
            redLight.ChangeForm3(offForm3);

            // The chosen set is not activated by this script; only the two unused sets are
            // deactivated. For example, at level 2 the on and off forms are hidden.
            flickerForm1.SetActive(false);
            flickerForm2.SetActive(false);
            flickerForm3.SetActive(false);

            onForm1.SetActive(false);
            onForm2.SetActive(false);
            onForm3.SetActive(false);
        }
        else if(power.GetPowerLvl() == 2){
            redLight.ChangeForm1(flickerForm1);
            redLight.ChangeForm2(flickerForm2);
            redLight.ChangeForm3(flickerForm3);

            onForm1.SetActive(false);
            onForm2.SetActive(false);
            onForm3.SetActive(false);

            offForm1.SetActive(false);
            offForm2.SetActive(false);
            offForm3.SetActive(false);
        }
        else if(power.GetPowerLvl() == 3){
            redLight.ChangeForm1(onForm1);
            redLight.ChangeForm2(onForm2);
            redLight.ChangeForm3(onForm3);

            flickerForm1.SetActive(false);
            flickerForm2.SetActive(false);
            flickerForm3.SetActive(false);

            offForm1.SetActive(false);
            offForm2.SetActive(false);
            offForm3.SetActive(false);
        }
    }
}
