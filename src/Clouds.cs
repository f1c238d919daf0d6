/*
 * Maps the size index from the ScaleObject on this same object to a wind level on every physics
 * step. Index 0, 1 or 2 turns on the low, medium or strong wind object, turns the other two off,
 * and sets the cloud AudioSource volume to 0.2, 0.5 or 1. An optional second set of wind objects
 * is switched in step with the first.
 */
using UnityEngine;
using DG.Tweening;

public class Clouds : MonoBehaviour
{
    GameObject manager;

    [SerializeField] GameObject lowWind;
    [SerializeField] GameObject mediumWind;
    [SerializeField] GameObject strongWind;
    [SerializeField] GameObject lowWind2;
    [SerializeField] GameObject mediumWind2;
    [SerializeField] GameObject strongWind2;
    [SerializeField] GameObject clouds;

    void Start()
    {
        manager = GameObject.FindGameObjectWithTag("GameManager");
    }


    void FixedUpdate()
    {
        // Any size other than 0, 1 or 2 leaves the wind objects and the volume as they were.
        if (gameObject.GetComponent<ScaleObject>().GetSize() == 0)
        {
            clouds.GetComponent<AudioSource>().volume = 0.2f;
            lowWind.SetActive(true);
            mediumWind.SetActive(false);
            strongWind.SetActive(false);
            // Only lowWind2 is tested here; when it is assigned, mediumWind2 and strongWind2 are
            // used with no check of their own.
            if (lowWind2)
            {
                lowWind2.SetActive(true);
                mediumWind2.SetActive(false);
                strongWind2.SetActive(false);
            }
        }
        else if (gameObject.GetComponent<ScaleObject>().GetSize() == 1)
        {
            clouds.GetComponent<AudioSource>().volume = 0.5f;
            lowWind.SetActive(false);
            mediumWind.SetActive(true);
            strongWind.SetActive(false);
            if (lowWind2)
            {
                lowWind2.SetActive(false);
                mediumWind2.SetActive(true);
                strongWind2.SetActive(false);
            }
        }
        else if (gameObject.GetComponent<ScaleObject>().GetSize() == 2)
        {
            clouds.GetComponent<AudioSource>().volume = 1f;
            lowWind.SetActive(false);
            mediumWind.SetActive(false);
            strongWind.SetActive(true);
            if (lowWind2)
            {
                lowWind2.SetActive(false);
                mediumWind2.SetActive(false);
                strongWind2.SetActive(true);
            }
        }
    }
}
