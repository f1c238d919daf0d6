using UnityEngine;
using DG.Tweening;

public class FruitPlant : MonoBehaviour
{
    //Necessary transforms
    [SerializeField]
    private GameObject fruit;
    [SerializeField]
    private GameObject transformPoint;

    //Access Dust P.s.: Will Activate on its own, no need to call inside, only Transform Objects and Activate dust
    [SerializeField]
    private GameObject dust;

    [SerializeField]
    private AudioClip smokeSound;

    //To ensure function is only activated once
    private bool activated;

    // Update is called once per frame
    void Update()
    {
        //When the plant is big, move the fruit away once
        if (this.gameObject.GetComponent<ScaleObject>().GetSize() == 2 && !activated)
        {         
            // Turning off TwoObjectInteraction here stops it acting on the plant after the fruit
            // drops.
            this.gameObject.GetComponent<TwoObjectInteraction>().enabled = false;
        
            //Use DG to Animate and Transform the stuff
            fruit.transform.DOMove(transformPoint.transform.position, 1.2f);
            // The fruit shrinks to near zero slightly before its 1.2-second move ends.
            fruit.transform.DOScale(new Vector3(0.001f, 0.001f, 0.001f), 1.0f);
            // The dust starts its own effect once made active.
            dust.SetActive(true);
            this.gameObject.GetComponent<AudioSource>().PlayOneShot(smokeSound, 0.7f);
            activated = true;
        }
    }
}
