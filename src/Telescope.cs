using UnityEngine;

public class Telescope : MonoBehaviour
{
    //Layers ignored by the raycast
    public LayerMask layers;
    //Activate planet script only once (then only call the deactivate script for planets outside in update)
    private bool activated;
    //Planets to reset, assigned in the inspector
    [SerializeField]
    private GameObject[] planets;


    /// <summary>
    /// The activated flag means only one planet is enlarged per sighting; a hit on anything not
    /// named "Planet" resets it.
    /// </summary>
    void FixedUpdate()
    {
        //Get Info about obstacle
        RaycastHit hit;

        //Raycast forward with an infinite distance, ignoring the given layers
        if (Physics.Raycast(transform.position, transform.TransformDirection(Vector3.forward), out hit, Mathf.Infinity, ~layers))
        {
            //Draw line from telescope to hit point
            Debug.DrawLine(transform.position, hit.point, Color.red);

            //First: Make planet appear, can only do this a small scale, take scripts from ScaleObject from this
            if (hit.transform.gameObject.name == "Planet" && hit.transform.gameObject.GetComponent<Planet>().GetActive() && !activated)
            {
                hit.transform.gameObject.GetComponent<ScaleObject>().DoScaleBig();
                hit.transform.gameObject.GetComponent<Planet>().ActivateObjects(true);

                activated = true;
            }

            //Second: Make planet disappear, only once after the planet is no longer hit
            if (hit.transform.gameObject.name != "Planet" && activated)
            {
                foreach (GameObject planet in planets)
                {

                    // Only planets currently at size 2 are shrunk, so planets already small are
                    // left untouched.
                    if (planet.GetComponent<ScaleObject>().GetSize() == 2)
                    {
                        planet.GetComponent<ScaleObject>().DoScaleSmall();
                        //Reset planet object style
                        planet.GetComponent<Planet>().ActivateObjects(false);

                    }
                }
                // Reset only when the ray hits something else; a ray that hits nothing keeps the
                // current planet shown.
                activated = false;
            }
        }
    }
}
