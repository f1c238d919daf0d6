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
	/// Contact ends when the object stops touching fakeParent.
	/// </summary>
	private void OnCollisionExit(Collision col)
	{
		if (col.gameObject == fakeParent)
		{
			collision = false;
		}
	}
}
