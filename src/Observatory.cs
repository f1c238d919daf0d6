/*
 * While the cog is at size 2, turns the top cog and the cog a quarter turn each every two seconds
 * with a gear sound; scaling the cog to 1 or less stops this and resets the delay.
 */
using DG.Tweening;
using UnityEngine;

public class Observatory : MonoBehaviour
{
	[SerializeField] private GameObject cog;
	[SerializeField] private GameObject topCog;

	[SerializeField] private AudioClip clickSound;
	[SerializeField] private AudioClip rotatingGears;

	[SerializeField] private float timer = 1;
	
	bool rotate;
	// Start is called before the first frame update
	void Start()
	{
		
	}

	void FixedUpdate()
	{
		if (timer <= 0 && rotate)
		{
			topCog.transform.DOLocalRotate(new Vector3(0,-90,0), 1,RotateMode.LocalAxisAdd);
			cog.transform.DOLocalRotate(new Vector3(0,0,90), 1,RotateMode.LocalAxisAdd);
			gameObject.GetComponent<AudioSource>().PlayOneShot(rotatingGears, .7f);
			timer = 2;
		}

		if (timer >= 0 && rotate)
		{
			timer -= Time.deltaTime;
		}
		
		
		
		// The rotate flag makes the click and isInsideObject call happen once per change, and the
		// first turn then waits out the one-second timer.
		if (cog.GetComponent<ScaleObject>().GetSize() == 2 && !rotate)
		{
			gameObject.GetComponent<AudioSource>().PlayOneShot(clickSound, .7f);
			cog.GetComponent<ScaleObject>().isInsideObject();
			rotate = true;
		}
		else if(cog.GetComponent<ScaleObject>().GetSize() <= 1 && rotate)
		{
			timer = 1;
			cog.GetComponent<ScaleObject>().isNotInsideObject();
			rotate = false;
		}
	}
}
