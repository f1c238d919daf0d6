/*
 * Locks a ball named RubyBall into place, once, while it sits in this trigger and the snake is at
 * size 2. The ball is made kinematic and its collider is disabled so it fires no more triggers. It
 * is then snapped to and parented under rubyPoint. The sound plays, the SmallTemple ruby counter
 * rises and the completion marker is shown.
 */
using UnityEngine;

public class RubySnake : MonoBehaviour
{
    [SerializeField] private GameObject rubyPoint;
    private AudioSource source;
    [SerializeField] private AudioClip rubyBallSound;
    private GameObject smallTemple;
    [SerializeField] private GameObject rubyTargetComplete;
    private bool activated;
    private void Start()
    {
        smallTemple = GameObject.Find("SmallTemple");
        source = gameObject.GetComponent<AudioSource>();
    }
    void OnTriggerStay(Collider col)
    {
        if (col.gameObject.name == "RubyBall" && gameObject.GetComponent<ScaleObject>().GetSize() == 2 && !activated)
        {
            col.gameObject.GetComponent<Rigidbody>().isKinematic = true;
            col.gameObject.GetComponent<Collider>().enabled = false;
            col.gameObject.transform.position = rubyPoint.transform.position;
            col.gameObject.transform.SetParent(rubyPoint.transform);
            source.PlayOneShot(rubyBallSound, 0.7f);
            smallTemple.GetComponent<SmallTemple>().RubyCounterPlus();
            rubyTargetComplete.SetActive(true);
            activated = true;
        }
    }
}
