/*
 * When the horn reaches size 2, releases this rigidbody's constraints and kinematic mode once,
 * handing the rocks to physics so they fall.
 */
using UnityEngine;
using DG.Tweening;

public class FallingRocks : MonoBehaviour
{
    
    [SerializeField]
    private GameObject horn;

    private bool activated;

    private Rigidbody body;
    void Start()
    {
        body = gameObject.GetComponent<Rigidbody>();
    }
    void Update()
    {
        if(horn.GetComponent<ScaleObject>().GetSize() == 2 && !activated)
        {
            body.constraints = RigidbodyConstraints.None;
            body.isKinematic = false;
            activated = true;
        }
    }

}
