/*
 * Opens the door and shows the pillar when all three bridges report activated and the house is at
 * size 2. It closes the door and hides the pillar when the house drops to size 1 or below. The
 * open flag makes each change happen once, with its sound.
 */
using DG.Tweening;
using UnityEngine;

public class SmallHouse : MonoBehaviour
{
    [SerializeField] private GameObject pillar;

    [SerializeField] private GameObject bridge1, bridge2, bridge3;

    [SerializeField] private GameObject door;
    [SerializeField] private AudioClip openDoor, closeDoor;
    private AudioSource source;
    private bool open;


    private bool pickedUp;
    // Start is called before the first frame update
    void Start()
    {
        source = gameObject.GetComponent<AudioSource>();
    }

    // Update is called once per frame
    void Update()
    {
        if(bridge1.GetComponent<Bridges>().GetActivated() && bridge2.GetComponent<Bridges>().GetActivated() && bridge3.GetComponent<Bridges>().GetActivated() && gameObject.GetComponent<ScaleObject>().GetSize() == 2 && !open)
        {
            if (!pickedUp)
            {
				pillar.SetActive(true);
			}
            
            door.transform.DOLocalRotate(new Vector3(0, 120, 0), 0.5f);
            source.PlayOneShot(openDoor, 0.7f);
			open = true;

        }
        else if (open && gameObject.GetComponent<ScaleObject>().GetSize() <= 1)
        {
            if (!pickedUp)
            {
				pillar.SetActive(false);
			}
            
			door.transform.DOLocalRotate(new Vector3(0, 0, 0), 0.5f);
            source.PlayOneShot(closeDoor, 0.7f);
			open = false;
        }

        // pickedUp stays true for good, so after the player takes the pillar the house no longer
        // shows or hides it; this takes effect from the next frame.
        if(pillar.GetComponent<ScaleObject>().isPickedUp() && !pickedUp)
        {
            pickedUp = true;
        }
    }
}
