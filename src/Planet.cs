using UnityEngine;

public class Planet : MonoBehaviour
{

    [SerializeField]
    private GameObject telescope;
    [SerializeField]
    private int requiredSize;
    [SerializeField]
    private GameObject[] objectsOnPlanet;
    private bool active;

    private void Update()
    {
        //If the telescope is the required size, this planet is now active
        if (telescope.GetComponent<ScaleObject>().GetSize() == requiredSize && !active)
        {
            // Only the flag is set here; the telescope scales the planet up and unlocks its
            // objects once its ray hits this planet.
            active = true;

            //Else if is no longer the required size and was already activated, deactivate again
        } else if(telescope.GetComponent<ScaleObject>().GetSize() != requiredSize && active)
        {
            // A planet that was shown is shrunk and its objects locked again as soon as the
            // telescope leaves the required size.
            this.gameObject.GetComponent<ScaleObject>().DoScaleSmall();
            ActivateObjects(false);
            active = false;
        }
    }

    //Getter for active
    public bool GetActive()
    {
        return active;
    }

    //Make objects pickupable or static
    public void ActivateObjects(bool TrueOrFalse)
    {
        // Objects already activated by PickUpObject regain scaling; others only become selectable.
        if (TrueOrFalse)
        {
            foreach(GameObject obj in objectsOnPlanet)
            {
                //Allow selecting and being scaled
                obj.GetComponent<ScaleObject>().CanSelect();

                //If already activated, allow scaling
                if (obj.GetComponent<PickUpObject>().GetActivated())
                {
                    obj.GetComponent<ScaleObject>().canScaleSet();
                }
            }
        }
        else if (!TrueOrFalse)
        {
            foreach(GameObject obj in objectsOnPlanet)
            {
                //If not activated, not scalable (if activated: must still be scalable, left empty)
                if (!obj.GetComponent<PickUpObject>().GetActivated())
                {
                    // Already activated objects are skipped, so anything the player has unlocked
                    // keeps its scaling when the planet hides.
                    obj.GetComponent<ScaleObject>().CantSelectSet();
                    obj.GetComponent<ScaleObject>().cantScaleSet();
                }
            }
        }
    }
}
