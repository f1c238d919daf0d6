/*
 * Each frame, while the game manager reports this object as its active one, compares the object's
 * ScaleObject size to neededSize. At an exact match it hides toDisableObject and disables this
 * object's collider; at any other size it shows that object again and re-enables the collider.
 */
using UnityEngine;

public class SIngleObjectInteraction : MonoBehaviour
{
    private GameObject interactObject;
    private ScaleObject interactObjectScript;

    [SerializeField]
    private float neededSize;

    private GameManagerWorld manager;
    private GameObject managerObject;

    [SerializeField]
    private GameObject toDisableObject;

    // Start is called before the first frame update
    void Start()
    {
        interactObject = this.gameObject;
        interactObjectScript = interactObject.GetComponent<ScaleObject>();

        // Needs an object tagged GameManager in the scene at Start, because Update dereferences
        // manager every frame.
        managerObject = GameObject.FindGameObjectWithTag("GameManager");
        manager = managerObject.GetComponent<GameManagerWorld>();
    }

    // Update is called once per frame
    void Update()
    {
        // When this object is not the active one, no branch runs, so the last state set stays in
        // place.
        if (manager.GetActiveObject() == this.gameObject && interactObjectScript.GetSize() == neededSize)
        {
            toDisableObject.SetActive(false);
            interactObject.GetComponent<Collider>().enabled = false;
        }
        else if(manager.GetActiveObject() == this.gameObject && interactObjectScript.GetSize() >= neededSize)
        {
            toDisableObject.SetActive(true);
            interactObject.GetComponent<Collider>().enabled = true;
        }
        else if (manager.GetActiveObject() == this.gameObject && interactObjectScript.GetSize() <= neededSize)
        {
            toDisableObject.SetActive(true);
            interactObject.GetComponent<Collider>().enabled = true;
        }
    }
}
