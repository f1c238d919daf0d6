using UnityEngine;

public class WakeUpRigidBody : MonoBehaviour
{
    [SerializeField]
    private Rigidbody body;
    private bool active;

    // Start is called before the first frame update
    void Start()
    {
        // Replaces any Rigidbody assigned in the inspector with this object's own Rigidbody.
        body = this.gameObject.GetComponent<Rigidbody>();
        active = true;
    }

    /// <summary>
    /// Waking every physics step keeps the body from sleeping, so trigger callbacks keep firing
    /// while it rests.
    /// </summary>
    private void FixedUpdate()
    {
        if(active == true)
        {
            body.WakeUp();
        }
    }
}
