/*
 * Once the anchor enters this trigger, the skull is hooked and snapped to anchorPoint's position
 * on every physics step from then on.
 */
using UnityEngine;

public class Skull : MonoBehaviour
{
	[SerializeField] GameObject anchor;
	[SerializeField] GameObject anchorPoint;
	bool hooked;

    private void FixedUpdate()
    {
		if (hooked == true)
        {
			this.gameObject.transform.position = anchorPoint.transform.position;
        }
    }

    void OnTriggerEnter(Collider col)
	{
		if (col.gameObject == anchor)
		{
			hooked = true;
			
		}
	}
}
