using UnityEngine;
using DG.Tweening;

/// <summary>
/// A charging port that takes one battery of requiredSize, and only while the generator is at size
/// 2.
/// </summary>
public class BatteryBillboard : MonoBehaviour
{
	[SerializeField] GameObject generator;
	[SerializeField] GameObject chargeBlock1;
	[SerializeField] GameObject chargeBlock2;
	[SerializeField] GameObject chargeBlock3;

	[SerializeField] int requiredSize;
	GameObject currentBattery;
	AudioSource source;
	[SerializeField] AudioClip batteryCharge;
	bool activated = false;

    void Update()
    {
        //if battery has charged the generator, keep them together.
        if (activated == true)
        {
            currentBattery.transform.position = this.gameObject.transform.position;
        }
    }
    // Start is called before the first frame update
    void Start()
    {
        source = this.gameObject.GetComponent<AudioSource>();
    }

    //if battery is the required size, put it on the charging port, reveal another charge block
    //hand the battery to the generator so it is shown with it
    void OnTriggerStay(Collider col)
	{
		// The battery must also have stopped scaling, so one caught mid-tween is not locked at a
		// size it is only passing through.
		if (col.gameObject.name == "Battery" && col.gameObject.GetComponent<ScaleObject>().GetSize() == requiredSize && activated == false && col.gameObject.GetComponent<ScaleObject>().isScaling() == false && generator.GetComponent<ScaleObject>().GetSize() == 2)
		{
			col.gameObject.transform.position = this.gameObject.transform.position;
			col.gameObject.GetComponent<ScaleObject>().cantScaleSet();
			col.gameObject.GetComponent<ScaleObject>().CanNotPickUpSet();
			col.gameObject.GetComponent<ScaleObject>().CantSelectSet();
			col.gameObject.GetComponent<Rigidbody>().isKinematic = true;
			source.PlayOneShot(batteryCharge, 0.7f);
			// Each port adds one charge; GeneratorBillboard starts once charge reaches 3, so three
			// ports are needed.
			generator.GetComponent<GeneratorBillboard>().ChargeGenerator();
			col.gameObject.layer = 11;
            currentBattery = col.gameObject;
            generator.GetComponent<GeneratorBillboard>().AddBatteries(currentBattery);
            // The charge blocks fill in order 1, 2, 3, whichever port fires; if all three are
            // already on, nothing more is shown.
            if(chargeBlock1.activeInHierarchy == false && chargeBlock2.activeInHierarchy == false && chargeBlock3.activeInHierarchy == false)
            {
                chargeBlock1.SetActive(true);
            }
            else if (chargeBlock1.activeInHierarchy == true && chargeBlock2.activeInHierarchy == false && chargeBlock3.activeInHierarchy == false)
            {
				chargeBlock2.SetActive(true);
			}
            else if (chargeBlock1.activeInHierarchy == true && chargeBlock2.activeInHierarchy == true && chargeBlock3.activeInHierarchy == false)
            {
				chargeBlock3.SetActive(true);
			}
			activated = true;
		}
	}
}
