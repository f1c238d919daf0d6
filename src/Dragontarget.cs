/*
 * When a child collider of an object named "Dragonstatue" stays in this trigger at size 1 while
 * not picked up, locks that statue to this position every physics step. It also turns off its
 * scaling, pick-up and selection, and reports once to the mountain.
 */
using UnityEngine;
using DG.Tweening;

public class Dragontarget : MonoBehaviour
{
    [SerializeField] private DragonMountain mountain;
    private GameObject statue;
    private bool active;

    private void FixedUpdate()
    {
        if(active == true)
        {
            statue.transform.position = gameObject.transform.position;
        }
    }


    private void OnTriggerStay(Collider col)
    {
        if (col.gameObject.transform.parent != null && col.gameObject.transform.parent.gameObject.name == "Dragonstatue" && col.gameObject.transform.parent.gameObject.GetComponent<ScaleObject>().GetSize() == 1 && col.gameObject.transform.parent.gameObject.GetComponent<ScaleObject>().isPickedUp() == false)
        {
            //Lock the statue in place and lock all its action
            statue = col.gameObject.transform.parent.gameObject;
            active = true;
            // Disabling this collider stops further OnTriggerStay calls, so PlusAmount runs once
            // per target even though a stay trigger fires every physics step.
            gameObject.GetComponent<Collider>().enabled = false;
            col.gameObject.transform.parent.gameObject.GetComponent<ScaleObject>().cantScaleSet();
            col.gameObject.transform.parent.gameObject.GetComponent<ScaleObject>().CanNotPickUpSet();
            col.gameObject.transform.parent.gameObject.GetComponent<ScaleObject>().CantSelectSet();

            //Plus one on the amount of sittings the statue is correct
            mountain.PlusAmount();
        }
    }
}
