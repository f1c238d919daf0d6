/*
 * Detects when the chosen object, scaled to the needed size, sits inside this trigger. It then
 * locks the object in place, plays sounds and confetti, records the secret with the world manager,
 * opens level select and may unlock an achievement. The public activated flag limits this to one
 * run.
 */
using UnityEngine;
using UnityEngine.UI;

public class AddSecretLevel : MonoBehaviour
{
    GameManagerWorld manager;
    GameObject managerObject;
    [SerializeField] Canvas canvas;
    [SerializeField] GameObject secretObject;
    [SerializeField] int neededSize;
    [SerializeField] int secret;
    AudioSource source;
    [SerializeField] AudioClip correctSound;
    [SerializeField] AudioClip toeterSound;
    [SerializeField] ParticleSystem confetti;
    public bool activated;
    [SerializeField] int achNumber;


    void Start()
    {
        managerObject = GameObject.FindGameObjectWithTag("GameManager");
        manager = managerObject.GetComponent<GameManagerWorld>();
        source = gameObject.GetComponent<AudioSource>();
    }

   private void OnTriggerStay(Collider col)
    {
        // Matches the object itself or one of its child colliders.
        if (col.gameObject == secretObject && secretObject.GetComponent<ScaleObject>().GetSize() == neededSize && activated == false || col.gameObject.transform.parent != null && col.gameObject.transform.parent.gameObject == secretObject && secretObject.GetComponent<ScaleObject>().GetSize() == neededSize && activated == false)
        {
            // Because && binds tighter than ||, the check above is two whole clauses, and the
            // parent null test short-circuits before the parent is read. Snapping and freezing
            // keep the object in the slot.
            secretObject.transform.position = gameObject.transform.position;
            secretObject.GetComponent<Rigidbody>().isKinematic = true;
            secretObject.GetComponent<ScaleObject>().cantScaleSet();
            secretObject.GetComponent<ScaleObject>().CanNotPickUpSet();
            source.PlayOneShot(correctSound, 0.7f);
            source.PlayOneShot(toeterSound, 0.7f);
            confetti.Play();
            manager.ResetComplete();
            manager.AddSecret(secret);
            manager.SetSecretLevels(true);
            canvas.GetComponent<SaveGame>().ButtonLevelSelect();
            UnlockAch();
            activated = true;
            
        }
    }
    public void UnlockAch()
    {
        // Only achNumber 1 maps to an achievement; any other value does nothing.
        if (achNumber == 1)
        {
            managerObject.GetComponent<SteamAchievements>().Ach5();
        }
    }

}
