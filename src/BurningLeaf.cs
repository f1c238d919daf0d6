/*
 * Each physics step, unless the looking glass is mid-scale, casts a ray forward and sets burning
 * on any hit object named DeadLeaf.
 */
using UnityEngine;

public class BurningLeaf : MonoBehaviour
{
	[SerializeField] private GameObject lookingGlass;

    
    
	void FixedUpdate () {
		RaycastHit hit;

		if (!lookingGlass.GetComponent<ScaleObject>().isScaling())
		{
			if (Physics.Raycast(transform.position, transform.forward, out hit))
			{
				Debug.DrawLine(transform.position, hit.point, Color.red);

				if (hit.transform.gameObject.name == "DeadLeaf")
				{
					hit.transform.gameObject.GetComponent<LeafDestroy>().SetBurning();
				}
			}
		}
	}
}
