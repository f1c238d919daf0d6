/*
 * Runs the sword-in-stone puzzle. A size-0 sword released into the trigger is sheathed at the
 * transform point, which turns the trigger off and pins the sword there every frame. Growing the
 * sword to size 1 cracks the rock once, and size 2 breaks it fully, releases the pillar and makes
 * the sword pickable again.
 */
using DG.Tweening;
using UnityEngine;

public class SwordInStone : MonoBehaviour
{
    [SerializeField] GameObject sword;
    [SerializeField] GameObject pillar;

    [SerializeField] GameObject rock1;
    [SerializeField] GameObject rock2;
    [SerializeField] GameObject rock3;

    [SerializeField] GameObject transformPoint;

    bool active = false;
    bool crack1 = false;
    bool destroyed = false;
    bool done = false;

    AudioSource source;

    [SerializeField] AudioClip swordSheathInStone;
    [SerializeField] AudioClip rockBreack;
    // Start is called before the first frame update
    void Start()
    {
        source = gameObject.GetComponent<AudioSource>();
    }

    // Update is called once per frame
    void Update()
    {
        // Size 1 swaps rock1 for rock2 once. The size-2 branch doesn't require crack1, so growing
        // straight from 0 to 2 breaks the rock directly.
        if (sword.GetComponent<ScaleObject>().GetSize() == 1 && active && !crack1 && !destroyed) {
            source.PlayOneShot(swordSheathInStone, 0.7f);
            source.PlayOneShot(rockBreack, 0.7f);
            rock1.SetActive(false);
            rock2.SetActive(true);

            crack1 = true;
        }


        else if (sword.GetComponent<ScaleObject>().GetSize() == 2 && active && !destroyed) {
            source.PlayOneShot(swordSheathInStone, 0.7f);
            source.PlayOneShot(rockBreack, 0.7f);


            rock1.SetActive(false);
            rock2.SetActive(false);
            rock3.SetActive(true);
            pillar.SetActive(true);

            // The second assignment replaces the first, leaving only the z position frozen.
            sword.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
            sword.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezePositionZ;

            

            pillar.transform.DOScale(new Vector3(0.4f, 0.4f, 0.4f), 0.5f);

            pillar.GetComponent<Rigidbody>().AddForce(new Vector3(0,6000,0));

            destroyed = true;
        }
    

        if (active && !destroyed) {
            sword.transform.position = transformPoint.transform.position;
        }

        // Runs once, in the same Update that sets destroyed: pickup is restored and PickUpObject
        // is activated.
        if (destroyed && !done)
        {
            sword.GetComponent<ScaleObject>().CanPickUpSet();
            sword.GetComponent<PickUpObject>().SetActivated();


            done = true;
        }

       

        

    }


    private void OnTriggerStay(Collider col) {

        // Needs the sword's child collider, size 0 and the sword released. Disabling this collider
        // makes the sheathing happen only once.
        if ( col.gameObject.transform.parent != null && col.gameObject.transform.parent.gameObject ==sword && sword.GetComponent<ScaleObject>().GetSize() == 0 && sword.GetComponent<ScaleObject>().isPickedUp() == false) {
            source.PlayOneShot(swordSheathInStone, 0.7f);
            sword.transform.position = transformPoint.transform.position;
            sword.GetComponent<ScaleObject>().CanNotPickUpSet();
            
            gameObject.GetComponent<Collider>().enabled = false;
            active = true;
        }

        

    }


    


    
}
