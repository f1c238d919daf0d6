using UnityEngine;

public class CloseChest : MonoBehaviour
{
    //Object to change its form
    [SerializeField]
    private GameObject otherChest;
    
    //The forms
    [SerializeField]
    private GameObject newForm;
    [SerializeField]
    private GameObject oldForm;

    //Sound for closing the chest
    [SerializeField]
    private AudioClip closeChest;

    //To prevent interchanging forms all the time
    private bool activated;

    private void FixedUpdate()
    {
        // Runs once on the first pickup; later pickups do not swap the form back.
        if (this.gameObject.GetComponent<ScaleObject>().isPickedUp() && !activated)
        {
            otherChest.GetComponent<ObjectChangeWithSize>().ChangeForm3(newForm);
            oldForm.SetActive(false);
            if (closeChest != null)
            {
                // The sound plays on the other chest's AudioSource, so that object needs one.
                otherChest.GetComponent<AudioSource>().PlayOneShot(closeChest, 0.7f);
            }
            activated = true;
        }
    }
}
