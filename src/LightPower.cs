/*
 * Shows exactly one of three light variants from the windmill's power level each frame: off at
 * level 1 or below, flickering at 2 and fully on at 3. Higher levels match no branch and leave the
 * last variant showing.
 */
using UnityEngine;

public class LightPower : MonoBehaviour
{
    [SerializeField]
    private GameObject windmill;

    [SerializeField]
    private GameObject off;
    
    [SerializeField]
    private GameObject flickering;

    [SerializeField]
    private GameObject on;
    void Start()
    {
        
    }

    void Update()
    {
        if(windmill.GetComponent<WindmillBlades>().GetPowerLvl() <= 1){
            //Disable all lights
            off.SetActive(true);
            flickering.SetActive(false);
            on.SetActive(false);

        }
        else if(windmill.GetComponent<WindmillBlades>().GetPowerLvl() == 2){
            //Change flickering lights
            off.SetActive(false);
            flickering.SetActive(true);
            on.SetActive(false);
        }
        else if(windmill.GetComponent<WindmillBlades>().GetPowerLvl() == 3){
            //Change on lights
            off.SetActive(false);
            flickering.SetActive(false);
            on.SetActive(true);
        }
    }
}
