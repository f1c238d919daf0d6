using UnityEngine;

/// <summary>
/// Follows fakeParent's position while touching it, without being reparented.
/// </summary>
public class FakeParent : MonoBehaviour
{
	[SerializeField] GameObject fakeParent;
	public bool collision;
    // Update is called once per frame
    void Update()
    {
        if(collision == true)
        {
			this.gameObject.transform.position = fakeParent.transform.position;
        }
	}

	private void OnCollisionEnter(Collision col)
	{
		if (col.gameObject == fakeParent)
		{ 
			collision = true;
		}
	}

	/// <summary>
	/// Contact ends on any exit, even from a different object than fakeParent.
	/// </summary>
	private void OnCollisionExit(Collision col)
	{
		collision = false;
	}
}
