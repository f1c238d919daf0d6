/*
 * Swaps the GameManager object's background clip between a night track at size 2 and a day track
 * at size 1 or below. Playback restarts only on the frame the size crosses between those ranges,
 * and picking the campfire up moves it to layer 14.
 */
using UnityEngine;

public class Campfire : MonoBehaviour
{
    private bool night = false;
    private bool day = false;

    private GameObject managerObject;
    private GameManagerWorld manager;
    private AudioSource source;
    
    [SerializeField]
    private AudioClip dayClip;
     [SerializeField]
    private AudioClip nightClip;
    // Update is called once per frame
    void Update()
    {
        if(gameObject.GetComponent<ScaleObject>().GetSize() == 2 && !night)
        {
            managerObject = GameObject.Find("GameManager");
            manager = managerObject.GetComponent<GameManagerWorld>();

            source = managerObject.GetComponent<AudioSource>();
            source.clip = nightClip;
            source.Play();
            day = false;
            // The day and night flags are set in pairs, so each clip starts once per transition
            // rather than every frame.
            night = true;
        }
        else if(gameObject.GetComponent<ScaleObject>().GetSize() <= 1 && !day)
        {
            managerObject = GameObject.Find("GameManager");
            manager = managerObject.GetComponent<GameManagerWorld>();

            source = managerObject.GetComponent<AudioSource>();
            source.clip = dayClip;
            source.Play();
            night = false;
            day = true;
        }

        if(gameObject.GetComponent<ScaleObject>().isPickedUp()){
            gameObject.layer = 14;
        }
    }
}
