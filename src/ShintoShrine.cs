/*
 * Opens the shrine door when the shrine is at size 2 and each of the three gongs is at its
 * configured size, playing a sound and showing the pillar once per opening. Any mismatch
 * afterwards closes the door, resets activated, and hides the pillar unless it has ever been
 * picked up.
 */
using DG.Tweening;
using UnityEngine;

public class ShintoShrine : MonoBehaviour
{
    [SerializeField] GameObject gong1;
    [SerializeField] GameObject gong2;
    [SerializeField] GameObject gong3;
    [SerializeField] GameObject pillar;

    [SerializeField] int gong1Size;
    [SerializeField] int gong2Size;
    [SerializeField] int gong3Size;


    [SerializeField] GameObject door;

    [SerializeField] AudioClip doorSound;

    bool activated;

    /// <summary>
    /// Latches true on the first pickup and is never reset, so a pillar that has been carried stays
    /// active when the puzzle is undone.
    /// </summary>
    bool pickedUp;
    



    void FixedUpdate()
    {
        if (pillar.GetComponent<ScaleObject>().isPickedUp()) {
            pickedUp = true;
        }

        // When all conditions hold and activated is already true, no branch runs and the door
        // stays open. The later branches test each gong with > or <, which catches any mismatch;
        // for example, with gong2Size 1 and gong2 scaled to 2, the door closes over 0.2 seconds.
        if (gameObject.GetComponent<ScaleObject>().GetSize() == 2  && gong1.GetComponent<ScaleObject>().GetSize() == gong1Size && gong2.GetComponent<ScaleObject>().GetSize() == gong2Size && gong3.GetComponent<ScaleObject>().GetSize() == gong3Size && !activated) {

            door.transform.DOLocalRotate(new Vector3(0, 0, 115), 0.5f);

            gameObject.GetComponent<AudioSource>().PlayOneShot(doorSound, 0.7f);

            pillar.SetActive(true);

            activated = true;

        }
        else  if (gameObject.GetComponent<ScaleObject>().GetSize() <= 1) {
            if (!pickedUp) {
                pillar.SetActive(false);
            }
            door.transform.DOLocalRotate(new Vector3(0, 0, 0), 0.2f);
            activated = false;
        }
        else if (gong1.GetComponent<ScaleObject>().GetSize() > gong1Size || gong1.GetComponent<ScaleObject>().GetSize() < gong1Size) {
            if (!pickedUp) {
                pillar.SetActive(false);
            }
            door.transform.DOLocalRotate(new Vector3(0, 0, 0), 0.2f);
            activated = false;
        }

        else if (gong2.GetComponent<ScaleObject>().GetSize() > gong2Size || gong2.GetComponent<ScaleObject>().GetSize() < gong2Size) {
            if (!pickedUp) {
                pillar.SetActive(false);
            }
            door.transform.DOLocalRotate(new Vector3(0, 0, 0), 0.2f);
            activated = false;
        }

        else if (gong3.GetComponent<ScaleObject>().GetSize() > gong3Size || gong3.GetComponent<ScaleObject>().GetSize() < gong3Size) {
            if (!pickedUp) {
                pillar.SetActive(false);
            }
            door.transform.DOLocalRotate(new Vector3(0, 0, 0), 0.2f);
            activated = false;
        }

    }
}
