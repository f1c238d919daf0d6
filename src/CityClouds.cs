/*
 * Each physics step maps this object's size to the cloud's audio volume and to which one of three
 * wind objects is shown. Size 0 gives volume 0 and low wind, 1 gives 0.5 and medium wind, and 2
 * gives full volume and strong wind. Other sizes leave everything as it was.
 */
using UnityEngine;

public class CityClouds : MonoBehaviour
{
    [SerializeField]
    private GameObject lowWind;

    [SerializeField]
    private GameObject mediumWind;

    [SerializeField]
    private GameObject strongWind;

    [SerializeField]
    private GameObject cloud;

    AudioSource source;

    // Start is called before the first frame update
    void Start()
    {
        source = cloud.GetComponent<AudioSource>();
    }

    // Update is called once per frame
    void FixedUpdate()
    {
        if(gameObject.GetComponent<ScaleObject>().GetSize() == 0)
        {
            source.volume = 0;

            // When lowWind is not assigned, the wind swap is skipped and only the volume follows
            // the size.
            if(lowWind){
                lowWind.SetActive(true);
                mediumWind.SetActive(false);
                strongWind.SetActive(false);
            }
        }
        else if(gameObject.GetComponent<ScaleObject>().GetSize() == 1)
        {
            source.volume = 0.5f;

            if(lowWind){
                lowWind.SetActive(false);
                mediumWind.SetActive(true);
                strongWind.SetActive(false);
            }
        }
        else if(gameObject.GetComponent<ScaleObject>().GetSize() == 2)
        {            
            source.volume = 1;
            if(lowWind){
                lowWind.SetActive(false);
                mediumWind.SetActive(false);
                strongWind.SetActive(true);
            }
        }
    }
}
