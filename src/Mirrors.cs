/*
 * One column in a chain of mirrors, each holding a reference to the previous column. A start
 * column is always active. Any other column becomes active when its own size and the previous
 * column's size match the required values, the previous column is active, and both columns are
 * locked in. When that happens it plays a sound and shows its light line. On the last column it
 * also swaps Medusa for the statue and sets Medusa's check size to 1.
 */
using UnityEngine;
using DG.Tweening;

public class Mirrors : MonoBehaviour
{
    AudioSource source;
    [SerializeField]
    AudioClip shineSound;

    [SerializeField]
    GameObject column;

    [SerializeField]
    private GameObject line;

    [SerializeField]
    private int otherRequiredSize;

    [SerializeField]
    private int requiredSize;

    bool active;

    [SerializeField]
    private bool start;

    [SerializeField]
    private bool lastColumn;

    [SerializeField]
    private GameObject medusa;

    [SerializeField]
    private GameObject normalMedusa;

    [SerializeField]
    private GameObject medusaStatue;

    bool activated;

    [SerializeField]
    bool lockedIn;

    // Start is called before the first frame update
    void Start()
    {
        source = gameObject.GetComponent<AudioSource>();
    }

    // Update is called once per frame
    void Update()
    {
        // A start column never shows a line itself; it only supplies the active flag that the next
        // column reads.
        if (start)
        {
            active = true;
        }
        else
        {
            if (column.GetComponent<ScaleObject>().GetSize() == otherRequiredSize && gameObject.GetComponent<ScaleObject>().GetSize() == requiredSize && column.GetComponent<Mirrors>().IsOtherCollumnActive() && !activated && column.GetComponent<Mirrors>().GetLockedIn() && lockedIn)
            {
                source.PlayOneShot(shineSound, 0.3f);
                line.SetActive(true);
                active = true;
                if (lastColumn)
                {
                    normalMedusa.SetActive(false);
                    medusaStatue.SetActive(true);
                    medusaStatue.transform.DOPunchRotation(new Vector3(0, 0, 50), 0.5f, 10, 1f);
                    medusa.GetComponent<ScaleObject>().SetCheckSize(1);
                }
                activated = true;
            }
            else if(column.GetComponent<ScaleObject>().GetSize() != otherRequiredSize || gameObject.GetComponent<ScaleObject>().GetSize() != requiredSize || !column.GetComponent<Mirrors>().IsOtherCollumnActive() || !lockedIn)
            {
                line.SetActive(false);
                active = false;
                activated = false;
            }
        }
    }

    public bool IsOtherCollumnActive()
    {
        return active;
    }

    public bool GetLockedIn()
    {
        return lockedIn;
    }

    public void LockInColumn()
    {
        lockedIn = true;
    }
}
