using UnityEngine;

/// <summary>
/// When this object and otherObject are both at their needed sizes, toDisableObject is hidden and
/// this collider turned off. Any other pair of sizes shows it and turns the collider back on.
/// </summary>
public class TwoObjectInteraction : MonoBehaviour
{
    private ScaleObject interactObjectScript;

    [SerializeField]
    private float neededSize;

    [SerializeField]
    private GameObject otherObject;

    [SerializeField]
    private float otherNeededSize;

    [SerializeField]
    private GameObject toDisableObject;

    private bool cantInteract;

    // Start is called before the first frame update
    void Start()
    {
        interactObjectScript = this.gameObject.GetComponent<ScaleObject>();
    }

    // Update is called once per frame
    void Update()
    {
        if (cantInteract)
        {
            return;
        }

        if (interactObjectScript.GetSize() == neededSize && otherObject.GetComponent<ScaleObject>().GetSize() == otherNeededSize)
        {
            toDisableObject.SetActive(false);
            this.gameObject.GetComponent<Collider>().enabled = false;
        }
        else
        {
            toDisableObject.SetActive(true);
            this.gameObject.GetComponent<Collider>().enabled = true;
        }
    }

    public void SetCantInteract(bool newValue)
    {
        cantInteract = newValue;
    }
}
