/*
 * Accepts the assigned battery only when it sits in this trigger at the required size, then snaps
 * it into place, locks it and reports one completion to the fan.
 */
using UnityEngine;

public class BatterySlot : MonoBehaviour
{
	[SerializeField] private GameObject fan;
	[SerializeField] private GameObject battery;
	[SerializeField] private int requiredSize;

	AudioSource source;
	[SerializeField] private AudioClip correctSound;
	
	bool activated;

	// Start is called before the first frame update
	void Start()
	{
		source = gameObject.GetComponent<AudioSource>();
	}

	private void OnTriggerStay(Collider col)
	{
		if (col.gameObject == battery  && battery.GetComponent<ScaleObject>().GetSize() == requiredSize && !activated)
		{
			battery.transform.position = gameObject.transform.position;
			source.PlayOneShot(correctSound, .7f);
			
			battery.GetComponent<ScaleObject>().cantScaleSet();
			battery.GetComponent<ScaleObject>().CanNotPickUpSet();
			battery.GetComponent<ScaleObject>().CantSelectSet();

			// Making the body kinematic and freezing it stops physics from carrying the snapped
			// battery out of the slot; the activated flag keeps addCounter to one call per slot.
			battery.GetComponent<Rigidbody>().isKinematic = true;
			battery.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezePosition | RigidbodyConstraints.FreezeRotation;

			fan.GetComponent<Fan>().addCounter();
			activated = true;
		}
	}
}
