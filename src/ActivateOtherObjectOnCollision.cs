/*
 * Enables a target object and plays a sound in two cases. The first is when a body with a matching
 * name enters this trigger at the required ScaleObject size. The second is when such a body
 * physically collides while a deactivate object is assigned, which is then hidden.
 */
using UnityEngine;

public class ActivateOtherObjectOnCollision : MonoBehaviour
{
    [SerializeField]
    string objectName;
    [SerializeField]
    int requiredSize;
    [SerializeField]
    GameObject activateObject;
    [SerializeField]
    GameObject deactivateObject;
    AudioSource source;
    [SerializeField]
    AudioClip triggerClip;
    GameObject managerObject;
    GameManagerWorld manager;
    // Start is called before the first frame update
    void Start()
    {
        managerObject = GameObject.FindGameObjectWithTag("GameManager");
        manager = managerObject.GetComponent<GameManagerWorld>();
        source = this.GetComponent<AudioSource>();
    }

    private void OnTriggerEnter(Collider col)
    {
        // The name must match exactly and GetSize must equal requiredSize, so a requiredSize of 2
        // ignores the same object at size 0 or 1.
        if (col.gameObject.name == objectName && col.gameObject.GetComponent<ScaleObject>().GetSize() == requiredSize)
        {
            source.PlayOneShot(triggerClip, 0.7f);
            activateObject.SetActive(true);
        }
    }

    private void OnCollisionEnter(Collision col)
    {
        // The collision path checks only the name, not the size, and runs only when
        // deactivateObject is set.
        if (col.gameObject.name == objectName && deactivateObject)
        {
            source.PlayOneShot(triggerClip, 0.7f);
            activateObject.SetActive(true);
            deactivateObject.SetActive(false);
        }
    }
}
