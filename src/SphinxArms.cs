using DG.Tweening;
using UnityEngine;

/// <summary>
/// Sphinx arms that throw the pot once both the arms and their scaffold are at size 2.
/// </summary>
public class SphinxArms : MonoBehaviour
{
    [SerializeField]
    private GameObject pot;
    [SerializeField]
    private GameObject scaffold;

    private bool activated;
    private bool reset;

    // Update is called once per frame
    void Update()
    {
        //When the Sphinx arms size is 2 and it's scaffolding size 2 it can throw the pot meaning that the arms will open
        if (gameObject.GetComponent<ScaleObject>().GetSize() == 2 && scaffold.GetComponent<ScaleObject>().GetSize() == 2 && !activated)
        {
            // Unparented so the pot falls in world space.
            pot.transform.parent = null;
            //Releasing the rigid body to let the pot fall on the ground.
            pot.GetComponent<Rigidbody>().isKinematic = false;
            pot.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
            // Pushes along positive X so the pot leaves the arms.
            pot.GetComponent<Rigidbody>().AddForce(new Vector3(8000, 0, 0));

            activated = true;
        }
        //If the scaffolding is scaling while the Sphinx arms are at size 2 the arms change back to normal size.
        if (scaffold.GetComponent<ScaleObject>().isScaling() && gameObject.GetComponent<ScaleObject>().GetSize() == 2)
        {
            // Scaling the scaffold while the arms are at 2 sets the arms back, so they only open
            // with both at 2.
            gameObject.GetComponent<ScaleObject>().DoScaleNormal();
        }
    }
}
