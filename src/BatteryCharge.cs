/*
 * A socket that takes a battery of the required size, but only while the generator object is at
 * size 2. The first time that happens, it snaps the battery into place and makes it kinematic. It
 * also stops the battery from being scaled, picked up or selected, adds one charge to the
 * Generator, registers the battery with it and lights the next charge block. After that,
 * FixedUpdate keeps the battery pinned to the socket, and the socket never accepts another
 * battery.
 */
using UnityEngine;
using DG.Tweening;

public class BatteryCharge : MonoBehaviour
{
    [SerializeField]
    GameObject generator;

    [SerializeField]
    GameObject chargeBlock1;
    [SerializeField]
    GameObject chargeBlock2;
    [SerializeField]
    GameObject chargeBlock3;

    [SerializeField]
    int requiredSize;

    GameObject currentBattery;

    AudioSource source;
    [SerializeField]
    AudioClip batteryCharge;

    bool activated;

    void Start()
    {
        source = gameObject.GetComponent<AudioSource>();
    }

    void FixedUpdate()
    {
        if (activated)
        {
            // Runs every physics step after activation. Without it the battery could drift from
            // the socket while the generator changes it.
            currentBattery.transform.position = gameObject.transform.position;
        }
    }

    private void OnTriggerStay(Collider col)
    {
        // Matches by the exact object name "Battery". Any battery of the wrong size is ignored and
        // stays free.
        if (col.gameObject.name == "Battery")
        {
            if (col.gameObject.GetComponent<ScaleObject>().GetSize() == requiredSize)
            {
                if (!activated)
                {
                    if(generator.GetComponent<ScaleObject>().GetSize() == 2)
                    {
                        col.gameObject.transform.position = gameObject.transform.position;
                        col.gameObject.GetComponent<ScaleObject>().cantScaleSet();
                        col.gameObject.GetComponent<ScaleObject>().CanNotPickUpSet();
                        col.gameObject.GetComponent<ScaleObject>().CantSelectSet();
                        col.gameObject.GetComponent<Rigidbody>().isKinematic = true;

                        source.PlayOneShot(batteryCharge, 0.7f);
                        generator.GetComponent<Generator>().ChargeGenerator();
                        // Moves the locked battery to layer 11 before the generator takes it over.
                        col.gameObject.layer = 11;
                        currentBattery = col.gameObject;
                        generator.GetComponent<Generator>().AddBatteries(currentBattery);

                        // Lights the blocks in order 1, 2, 3 based on which ones are already
                        // active. For example, with block 1 lit and 2 and 3 off, this socket
                        // lights block 2. If all three are already lit, none changes.
                        if (!chargeBlock1.activeInHierarchy && !chargeBlock2.activeInHierarchy && !chargeBlock3.activeInHierarchy)
                        {
                            chargeBlock1.SetActive(true);
                        }
                        else if (chargeBlock1.activeInHierarchy && !chargeBlock2.activeInHierarchy && !chargeBlock3.activeInHierarchy)
                        {
                            chargeBlock2.SetActive(true);
                        }
                        else if (chargeBlock1.activeInHierarchy && chargeBlock2.activeInHierarchy && !chargeBlock3.activeInHierarchy)
                        {
                            chargeBlock3.SetActive(true);
                        }

                        activated = true;
                    }
                }
            }
        }
    }
}
