/*
 * When the column's collider object enters this trigger, locks the column in place for good. It
 * registers the column with timeObj's DeactivateParts, so the column then follows that time's show
 * and hide rule. It also freezes the column's rigidbody, marks the column static and tells its
 * Mirrors component that it is locked in. Update then keeps the column pinned here every frame.
 */
using UnityEngine;
using DG.Tweening;

public class LockInColumn : MonoBehaviour
{
    [SerializeField]
    private GameObject column;

    [SerializeField]
    private GameObject columnCol;

    [SerializeField]
    private GameObject timeObj;

    [SerializeField]
    private float small;

    [SerializeField]
    private float med;

    [SerializeField]
    private float big;

    AudioSource source;
    [SerializeField]
    AudioClip correctSound;

    [SerializeField]
    private GameObject icon;

    bool activated;
    // Start is called before the first frame update
    void Start()
    {
        // Uses the column's AudioSource, not one on this object.
        source = column.GetComponent<AudioSource>();
    }

    private void Update()
    {
        if (activated)
        {
            column.transform.position = gameObject.transform.position;
        }
    }

    private void OnTriggerEnter(Collider col)
    {
        if(col.gameObject == columnCol)
        {
            timeObj.GetComponent<DeactivateParts>().AddToArray(column);

            source.PlayOneShot(correctSound, 0.7f);

            // Turning off this trigger's own collider means the lock-in can only happen once.
            gameObject.GetComponent<Collider>().enabled = false;

            column.transform.position = gameObject.transform.position;
            icon.transform.DOScale(new Vector3(0.01f, 0.01f, 0.01f), 0.3f);
            column.GetComponent<Rigidbody>().isKinematic = true;
            column.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
            column.GetComponent<ScaleObject>().SetObjectStatic(true);
            column.GetComponent<Mirrors>().LockInColumn();

            activated = true;
        }
    }
}
