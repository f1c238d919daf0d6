/*
 * Turns on the three charge indicators cumulatively from the windmill's power level each frame.
 * Level 0 shows none, 1 shows charge1, 2 adds charge2 and 3 lights all three. Any other level
 * leaves them unchanged.
 */
using UnityEngine;

public class CityPower : MonoBehaviour
{    
    [SerializeField]
    private GameObject windMill;

    [SerializeField]
    private GameObject charge1;

    [SerializeField]
    private GameObject charge2;

    [SerializeField]
    private GameObject charge3;
    
    void Update()
    {
        // GetPowerLvl is queried again in each else-if, so the chain can read the level up to four
        // times per frame.
        if(windMill.GetComponent<WindmillBlades>().GetPowerLvl() == 0){
            charge1.SetActive(false);
            charge2.SetActive(false);
            charge3.SetActive(false);
        }
        else if(windMill.GetComponent<WindmillBlades>().GetPowerLvl() == 1){
            charge1.SetActive(true);
            charge2.SetActive(false);
            charge3.SetActive(false);
        }
        else if(windMill.GetComponent<WindmillBlades>().GetPowerLvl() == 2){
            charge1.SetActive(true);
            charge2.SetActive(true);
            charge3.SetActive(false);
        }
        else if(windMill.GetComponent<WindmillBlades>().GetPowerLvl() == 3){
            charge1.SetActive(true);
            charge2.SetActive(true);
            charge3.SetActive(true);
        }


    }
}
