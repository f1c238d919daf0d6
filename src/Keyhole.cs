using UnityEngine;
using DG.Tweening;

/// <summary>
/// A size 2 key held in the hole locks the key and the house, then after two seconds opens the lid
/// and unlocks the house.
/// </summary>
public class Keyhole : MonoBehaviour
{
    [SerializeField] private GameObject key;
    [SerializeField] private GameObject house;

    //Sounds
    private AudioSource source;
    [SerializeField] private AudioClip unlockSound;
    [SerializeField] private AudioClip grindSound;

    [SerializeField] private GameObject lid;
    private float timer;

    private bool activated;
    private bool unlocked;
    private bool pushed;

    private void Start()
    {
        source = gameObject.GetComponent<AudioSource>();
    }

    private void Update()
    {
        //The key is big enough to stay inside
        if (unlocked)
        {
            key.transform.position = gameObject.transform.position;
        }
    }

    private void FixedUpdate()
    {
        // The countdown runs in physics steps; once it is below 0 it stops changing.
        if (timer >= 0)
        {
            timer -= Time.deltaTime;
        }

        //After two seconds, activate the lid and reset the house
        if (timer <= 0f && activated == false && unlocked == true)
        {
            PushLid();
            ResetHouse();
            activated = true;
        }
    }


    /// <summary>
    /// A stay trigger fires every physics step, so unlocked keeps the lock, sound and two seconds
    /// to the first step the key is inside at size 2.
    /// </summary>
    private void OnTriggerStay(Collider col)
    {
        if (col.gameObject.transform.parent != null && col.gameObject.transform.parent.gameObject == key)
        {
            //If hte key is in large form, start the timer
            if (key.GetComponent<ScaleObject>().GetSize() == 2 && !unlocked)
            {
                // Layer 11 on the key and all its children, inactive ones too, takes the whole key
                // out of interaction.
                timer = 2f;
                unlocked = true;

                //Key is not interacteble anymore since it stays in place
                key.layer = 11;
                foreach (Transform t in key.GetComponentsInChildren<Transform>(true))
                    t.gameObject.layer = 11;

                source.PlayOneShot(unlockSound, 0.7f);
                //Lock the house
                house.GetComponent<ScaleObject>().CantSelectSet();
                house.GetComponent<ScaleObject>().cantScaleSet();

                //Lock the key
                key.GetComponent<ScaleObject>().CantSelectSet();
                key.GetComponent<ScaleObject>().cantScaleSet();
                key.GetComponent<ScaleObject>().CanNotPickUpSet();

                //Rotate the key
                key.transform.DORotate(new Vector3(0, -90, 0), 2f);
            }
        }
    }

    //Move the lid so it reveals the mouse
    public void PushLid()
    {
        lid.GetComponent<AudioSource>().PlayOneShot(grindSound, 0.7f);
        lid.transform.DOLocalMoveY(0.8f, 5f);
    }
    //Reset house to full size
    public void ResetHouse()
    {
        // The key shrinks almost to nothing but is not destroyed.
        key.transform.DOScale(new Vector3(0.01f, 0.01f, 0.01f), 1f);
        house.GetComponent<ScaleObject>().canScaleSet();
        house.GetComponent<ScaleObject>().CanSelect();
    }
}
