/*
 * When the brachMouth object enters the trigger, shrinks the leaves over two seconds and plays the
 * eating sound and falling-leaf particles. This happens only once.
 */
using UnityEngine;
using DG.Tweening;

public class Tree : MonoBehaviour
{
    [SerializeField]
    private GameObject leaves;

    [SerializeField]
    private GameObject brachMouth;

    AudioSource source;
    [SerializeField]
    AudioClip eatingSound;

    [SerializeField]
    ParticleSystem leavesFalling;

    /// <summary>
    /// Never reset, so the leaves can only be eaten once per scene load.
    /// </summary>
    bool eaten;
    // Start is called before the first frame update
    void Start()
    {
        source = gameObject.GetComponent<AudioSource>();
    }

    private void OnTriggerEnter(Collider col)
    {
        if(col.gameObject == brachMouth && !eaten)
        {
            leaves.transform.DOScale(new Vector3(0.01f, 0.01f, 0.01f), 2.0f);

            source.PlayOneShot(eatingSound, 0.7f);

            leavesFalling.Play();

            eaten = true;
        }
    }
}
