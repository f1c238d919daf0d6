using UnityEngine;
using DG.Tweening;
using System.Collections.Generic;

/// <summary>
/// A generator that runs a billboard for 27 seconds once it holds three charges and is at size 2.
/// </summary>
public class GeneratorBillboard : MonoBehaviour
{
	public int charge;
	[SerializeField] GameObject billboard;
	AudioSource source;
	[SerializeField] AudioClip generatorSound;
	[SerializeField] GameObject chargeBlock1;
	[SerializeField] GameObject chargeBlock2;
	[SerializeField] GameObject chargeBlock3;
	[SerializeField] GameObject movingPart;
	[SerializeField] List<GameObject> batteries;
	float generatorTimer;
	bool activated = false;

    // Start is called before the first frame update
    void Start()
    {
        source = this.gameObject.GetComponent<AudioSource>();
    }

    // Update is called once per frame
    void Update()
    {
		//if charged up and yet to be activated, animate machine for certain time, determined by charge blocks
        if(charge == 3 && activated == false && this.gameObject.GetComponent<ScaleObject>().GetSize() == 2)
        {
            billboard.GetComponent<Animator>().SetBool("On", true);
            this.gameObject.GetComponent<ScaleObject>().cantScaleSet();
			this.gameObject.GetComponent<ScaleObject>().CantSelectSet();
			source.PlayOneShot(generatorSound, 0.5f);
			// Each charge block turns off at a time left: block 3 at 20s, block 2 at 12s, block 1
			// and the billboard at 0.
			movingPart.transform.DOPunchScale(new Vector3(0.05f, 0.05f, 0.05f), 30f, 10, 1f);
			generatorTimer = 27f;
			activated = true;
        }

        //as the timer goes down, disable charge blocks to show the level of use
		if(generatorTimer >= 0 && activated == true)
        {
			generatorTimer -= Time.deltaTime;
			if (generatorTimer <= 20)
			{
				chargeBlock3.SetActive(false);
				if (generatorTimer <= 12)
				{
					chargeBlock2.SetActive(false);
					if (generatorTimer <= 0)
					{
						chargeBlock1.SetActive(false);
						billboard.GetComponent<Animator>().SetBool("On", false);
					}
				}
			}
		}

        //reveal the batteries when its at max size, looks cleaner
        if(this.gameObject.GetComponent<ScaleObject>().GetSize() < 2)
        {
            if(batteries.Count > 0)
            {
                foreach (GameObject s in batteries)
                {
                    s.SetActive(false);
                }
            }
        }
        else if(this.gameObject.GetComponent<ScaleObject>().GetSize() == 2 && batteries.Count > 0)
        {
			foreach (GameObject s in batteries)
			{
				s.SetActive(true);
			}
		}
	}

	public void ChargeGenerator()
	{
		charge++;
	}

    public void AddBatteries(GameObject newBattery)
    {
        batteries.Add(newBattery);
    }
}
