/*
 * A collectible that reacts to a click. It stops being selectable or clickable, shrinks away,
 * brightens and shakes the shared UI icon, plays a sound from the canvas AudioSource and reports
 * its number to the game manager. Start finds the manager, the icon and the audio source that the
 * click uses.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class Pippin : MonoBehaviour
{
    AudioSource source;
    [SerializeField]
    AudioClip pippinSound;
    [SerializeField]
    int pippinNumber;
    [SerializeField]
    GameObject pippinIcon;
    GameManagerWorld manager;
    GameObject managerObject;

    // Start is called before the first frame update
    void Start()
    {
        managerObject = GameObject.FindGameObjectWithTag("GameManager");
        manager = managerObject.GetComponent<GameManagerWorld>();

        // An icon set in the inspector takes priority; otherwise the object named PippinIcon is
        // used.
        if (pippinIcon == null)
        {
            pippinIcon = GameObject.Find("PippinIcon");
        }

        source = GameObject.FindGameObjectWithTag("Canvas").GetComponent<AudioSource>();
    }

    void OnMouseDown()
    {
        this.gameObject.GetComponent<ScaleObject>().CantSelectSet();
        // Disabling the collider stops further mouse clicks on this object.
        this.gameObject.GetComponent<Collider>().enabled = false;
        this.gameObject.transform.DOScale(new Vector3(0.0001f, 0.0001f, 0.0001f), 0.5f);
        pippinIcon.GetComponent<RawImage>().color = new Color32(255, 255, 225, 255);
        pippinIcon.transform.DOPunchRotation(new Vector3(0, 0, 30), 0.6f, 10, 1);
        pippinIcon.transform.DOPunchScale(new Vector3(0.3f, 0.3f, 0.3f), 0.6f, 10, 1);
        source.PlayOneShot(pippinSound, 0.7f);
        manager.SetFoundTortoise(pippinNumber);
    }
}
