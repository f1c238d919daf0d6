/*
 * Each physics step sets the tent's third form to closed while the campfire is at size 1 or more,
 * and to open at size 0. Once the crate is on layer 11, noCrate latches true and the switching
 * stops until SetNoCrate clears it.
 */
using UnityEngine;

public class TentOpen : MonoBehaviour
{
    [SerializeField]
    private GameObject campfire;

    [SerializeField]
    private GameObject openTent;

    [SerializeField]
    private GameObject closedTent;

    [SerializeField]
    private GameObject crate;

    private bool noCrate;
    // Update is called once per frame
    void FixedUpdate()
    {
        if(crate.layer == 11){
            noCrate = true;
        }

        if(campfire.GetComponent<ScaleObject>().GetSize() >= 1 && !noCrate)
        {
            gameObject.GetComponent<ObjectChangeWithSize>().ChangeForm3(closedTent);
            openTent.SetActive(false);
        }
        else if(campfire.GetComponent<ScaleObject>().GetSize() == 0 && !noCrate)
        {
            gameObject.GetComponent<ObjectChangeWithSize>().ChangeForm3(openTent);
            closedTent.SetActive(false);
        }
    }

    public bool GetNoCrate()
    {
        return noCrate;
    }

    public void SetNoCrate(bool newValue)
    {
        noCrate = newValue;
    }
}
