/*
 * Locks a monument into one of three target areas and keeps the GameManager's completion state in
 * step with it. The target's own GameObject name, MonumentTarget1, 2 or 3, selects which Complete
 * and Uncomplete pair on GameManagerWorld is called. A Monument-tagged object of ScaleObject size
 * 2 that enters or stays in the trigger completes the target once and is frozen in place. A size
 * below 2 marks the target uncompleted, and leaving the trigger uncompletes it whatever the size.
 * Start must run first so that the manager reference exists.
 */
using UnityEngine;

//THIS SCRIPT IS ATTACHED TO EVERY TARGET AREA ON EVERY LEVEL

public class monumentTargets : MonoBehaviour
{
    //v- CURSOR v-
    private Vector2 hotSpot = Vector2.zero;

    //v- LEVEL ONE MonumentS v-
    GameObject manager;
    CursorMode cursorMode = CursorMode.Auto;

    /// <summary>
    /// This is set when the first size-2 monument is locked here, and it keeps the Complete branch
    /// from running again for this target.
    /// </summary>
    private bool hasMonument;


    // Start is called before the first frame update
    void Start()
    {
        manager = GameObject.FindGameObjectWithTag("GameManager");
    }

    /// <summary>
    /// OnTriggerStay repeats the OnTriggerEnter checks on every physics step, so a monument that
    /// enters at the wrong size and is then scaled to 2 while still inside is still caught. Any
    /// change to these rules has to be made in both methods.
    /// </summary>
    private void OnTriggerStay(Collider col)
    {
        // For example, a Monument at size 2 inside MonumentTarget1 with hasMonument false takes
        // this branch, while one at size 3 matches none of the six branches and nothing is
        // reported.
        if (col.gameObject.tag == "Monument" && col.gameObject.GetComponent<ScaleObject>().GetSize() == 2 && gameObject.name == "MonumentTarget1" && !hasMonument)
        {
            manager.GetComponent<GameManagerWorld>().CompleteMonumentOne();

            // The monument loses scaling, selection and pickup and is made kinematic with all
            // constraints frozen, so it stays where it is on the target.
            col.gameObject.GetComponent<ScaleObject>().cantScaleSet();
            col.gameObject.GetComponent<ScaleObject>().CantSelectSet();
            col.gameObject.GetComponent<ScaleObject>().CanNotPickUpSet();
            col.gameObject.GetComponent<Rigidbody>().isKinematic = true;
            col.gameObject.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
            // Turning off this target's collider stops its further enter and stay callbacks, which
            // together with hasMonument ends the checks for this target.
            gameObject.GetComponent<Collider>().enabled = false;
            hasMonument = true;
        }
        else if (col.gameObject.tag == "Monument" && col.gameObject.GetComponent<ScaleObject>().GetSize() < 2 && gameObject.name == "MonumentTarget1")
        {
            // This runs on every overlap step while a smaller monument sits here, so the manager
            // keeps treating this target as not completed.
            manager.GetComponent<GameManagerWorld>().UncompleteMonumentOne();
        }
        else if (col.gameObject.tag == "Monument" && col.gameObject.GetComponent<ScaleObject>().GetSize() == 2 && gameObject.name == "MonumentTarget2" && !hasMonument)
        {
            // Targets 2 and 3 repeat the target 1 steps with their own manager calls.
            manager.GetComponent<GameManagerWorld>().CompleteMonumentTwo();

            col.gameObject.GetComponent<ScaleObject>().cantScaleSet();
            col.gameObject.GetComponent<ScaleObject>().CantSelectSet();
            col.gameObject.GetComponent<ScaleObject>().CanNotPickUpSet();
            col.gameObject.GetComponent<Rigidbody>().isKinematic = true;
            col.gameObject.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
            gameObject.GetComponent<Collider>().enabled = false;
            hasMonument = true;
        }
        else if (col.gameObject.tag == "Monument" && col.gameObject.GetComponent<ScaleObject>().GetSize() < 2 && gameObject.name == "MonumentTarget2")
        {
            manager.GetComponent<GameManagerWorld>().UncompleteMonumentTwo();
        }
        else if (col.gameObject.tag == "Monument" && col.gameObject.GetComponent<ScaleObject>().GetSize() == 2 && gameObject.name == "MonumentTarget3" && !hasMonument)
        {
            manager.GetComponent<GameManagerWorld>().CompleteMonumentThree();

            col.gameObject.GetComponent<ScaleObject>().cantScaleSet();
            col.gameObject.GetComponent<ScaleObject>().CantSelectSet();
            col.gameObject.GetComponent<ScaleObject>().CanNotPickUpSet();
            col.gameObject.GetComponent<Rigidbody>().isKinematic = true;
            col.gameObject.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
            gameObject.GetComponent<Collider>().enabled = false;
            hasMonument = true;
        }
        else if (col.gameObject.tag == "Monument" && col.gameObject.GetComponent<ScaleObject>().GetSize() < 2 && gameObject.name == "MonumentTarget3")
        {
            manager.GetComponent<GameManagerWorld>().UncompleteMonumentThree();
        }
    }

    /// <summary>
    /// The branch order is the same as in OnTriggerStay, keyed on target name and then size. The
    /// first match wins, so each callback makes at most one Complete or Uncomplete call.
    /// </summary>
    private void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.tag == "Monument" && col.gameObject.GetComponent<ScaleObject>().GetSize() == 2 && gameObject.name == "MonumentTarget1" && !hasMonument)
        {
            manager.GetComponent<GameManagerWorld>().CompleteMonumentOne();

            col.gameObject.GetComponent<ScaleObject>().cantScaleSet();
            col.gameObject.GetComponent<ScaleObject>().CantSelectSet();
            col.gameObject.GetComponent<ScaleObject>().CanNotPickUpSet();
            col.gameObject.GetComponent<Rigidbody>().isKinematic = true;
            col.gameObject.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
            gameObject.GetComponent<Collider>().enabled = false;
            hasMonument = true;
        }
        else if (col.gameObject.tag == "Monument" && col.gameObject.GetComponent<ScaleObject>().GetSize() < 2 && gameObject.name == "MonumentTarget1")
        {
            manager.GetComponent<GameManagerWorld>().UncompleteMonumentOne();
        }
        else if (col.gameObject.tag == "Monument" && col.gameObject.GetComponent<ScaleObject>().GetSize() == 2 && gameObject.name == "MonumentTarget2" && !hasMonument)
        {
            manager.GetComponent<GameManagerWorld>().CompleteMonumentTwo();

            col.gameObject.GetComponent<ScaleObject>().cantScaleSet();
            col.gameObject.GetComponent<ScaleObject>().CantSelectSet();
            col.gameObject.GetComponent<ScaleObject>().CanNotPickUpSet();
            col.gameObject.GetComponent<Rigidbody>().isKinematic = true;
            col.gameObject.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
            gameObject.GetComponent<Collider>().enabled = false;
            hasMonument = true;
        }
        else if (col.gameObject.tag == "Monument" && col.gameObject.GetComponent<ScaleObject>().GetSize() < 2 && gameObject.name == "MonumentTarget2")
        {
            manager.GetComponent<GameManagerWorld>().UncompleteMonumentTwo();
        }
        else if (col.gameObject.tag == "Monument" && col.gameObject.GetComponent<ScaleObject>().GetSize() == 2 && gameObject.name == "MonumentTarget3" && !hasMonument)
        {
            manager.GetComponent<GameManagerWorld>().CompleteMonumentThree();

            col.gameObject.GetComponent<ScaleObject>().cantScaleSet();
            col.gameObject.GetComponent<ScaleObject>().CantSelectSet();
            col.gameObject.GetComponent<ScaleObject>().CanNotPickUpSet();
            col.gameObject.GetComponent<Rigidbody>().isKinematic = true;
            col.gameObject.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
            gameObject.GetComponent<Collider>().enabled = false;
            hasMonument = true;
        }
        else if (col.gameObject.tag == "Monument" && col.gameObject.GetComponent<ScaleObject>().GetSize() < 2 && gameObject.name == "MonumentTarget3")
        {
            manager.GetComponent<GameManagerWorld>().UncompleteMonumentThree();
        }
    }

    /// <summary>
    /// Leaving the trigger uncompletes the matching monument for any Monument-tagged object,
    /// including one that was never reported complete.
    /// </summary>
    private void OnTriggerExit(Collider col)
    {
        if (gameObject.name == "MonumentTarget1" && col.gameObject.tag == "Monument")
        {
            manager.GetComponent<GameManagerWorld>().UncompleteMonumentOne();
        }
        else if (gameObject.name == "MonumentTarget2" && col.gameObject.tag == "Monument")
        {
            manager.GetComponent<GameManagerWorld>().UncompleteMonumentTwo();
        }
        else if (gameObject.name == "MonumentTarget3" && col.gameObject.tag == "Monument")
        {
            manager.GetComponent<GameManagerWorld>().UncompleteMonumentThree();
        }
    }
}
