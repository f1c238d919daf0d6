/*
 * Marks this target solved while an object named "Rune" stays in its trigger, holding the rune on
 * the target and lighting completeLight. The next Update plays the success sound and adds one to
 * the stump's counter, once per target.
 */
using UnityEngine;

public class StumpTargets : MonoBehaviour
{
    [SerializeField]
    private GameObject stump;

    AudioSource source;
    [SerializeField]
    private AudioClip correctSound;

    [SerializeField]
    private GameObject completeLight;

    private bool correct;
    private bool activated;
    void Start()
    {
        source = gameObject.GetComponent<AudioSource>();
    }

    void Update()
    {
        if(correct && !activated)
        {
            source.PlayOneShot(correctSound, 0.7f);
            stump.GetComponent<Stump>().CorrectPlus();
            activated = true;
        }
    }

    private void OnTriggerStay(Collider col) {
        if(col.gameObject.name == "Rune"){
            completeLight.SetActive(true);
            correct = true;
            col.gameObject.transform.position = gameObject.transform.position;
        }
    }
}
