using UnityEngine;
using DG.Tweening;

/// <summary>
/// Drives the car along X while it is small and the cloud and windmill are both at size 2.
/// </summary>
public class CarDrive : MonoBehaviour
{
	[SerializeField] GameObject car;
	[SerializeField] GameObject cloud;
	[SerializeField] GameObject windmill;
	[SerializeField] float tweenAmount;
	[SerializeField] float tweenDuration;
	AudioSource source;
	[SerializeField] AudioClip horn;
	[SerializeField] bool secretLevel;
	bool activated = false;
	bool killed = false;

    // Start is called before the first frame update
    void Start()
    {
		source = this.gameObject.GetComponent<AudioSource>();
    }

    // Update is called once per frame
    void Update()
    {	
		//if the car is still small and its not a secret level, wait for the needed wind and cloud sizes then activate the animations
		if (this.gameObject.GetComponent<ScaleObject>().GetSize() == 0 && secretLevel == false && cloud.GetComponent<ScaleObject>().GetSize() == 2 && windmill.GetComponent<ScaleObject>().GetSize() == 2)
        {
            // The tween is started again each frame while the conditions hold; activated keeps
            // the horn to one play.
            car.transform.DOMoveX(tweenAmount, tweenDuration);
            if(activated == false)
            {
				source.PlayOneShot(horn, 0.7f);
				activated = true;
            }
            killed = false;
        }
		//if secret level, activate as soon as you scale the car down
		else if(this.gameObject.GetComponent<ScaleObject>().GetSize() == 0 && secretLevel == true)
		{
			car.transform.DOMoveX(tweenAmount, tweenDuration);
			if (activated == false)
			{
				source.PlayOneShot(horn, 0.7f);
				activated = true;
			}
            killed = false;
		}
        //kills the animation if goes back to medium or large
		else 
        {
			// killed makes sure the tween is stopped only once after a condition is lost.
			if(this.gameObject.GetComponent<ScaleObject>().GetSize() >= 1 && killed == false)
            {
				DOTween.Kill(car.transform);
				activated = false;
                killed = true;
            }
            //if the cloud is at large but the wind goes back down, kill the car animation
            if(secretLevel == false)
            {
                // && binds tighter than ||, so either a small cloud or a small windmill stops the
                // car.
                if (cloud.GetComponent<ScaleObject>().GetSize() <= 1 && killed == false || windmill.GetComponent<ScaleObject>().GetSize() <= 1 && killed == false)
                {
                    DOTween.Kill(car.transform);
                    activated = false;
					killed = true;
				}
            }
		}
    }
}
