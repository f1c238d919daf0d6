/*
 * Breaks the castle on a projectile hit: a collision with an object named CatapultAmmo or
 * StallAmmo clears the catapult's ammo reference, destroys the projectile and swaps the intact
 * model for the fractured one.
 */
using UnityEngine;


public class Castle : MonoBehaviour
{
    [SerializeField] GameObject fracturedObject;
    [SerializeField] GameObject catapultRot;
    Animator anim;
    // Start is called before the first frame update
    void Start()
    {
        anim = catapultRot.GetComponent<Animator>();
    }


    void OnCollisionEnter(Collision col) {

        // Matches by name, which CatapultAmmo sets in Awake from its objectName field.
        if (col.gameObject.name == "CatapultAmmo" | col.gameObject.name == "StallAmmo" ) {
            catapultRot.GetComponent<Catapult>().SetCurrentAmmoNull();
            Destroy(col.gameObject);
            gameObject.SetActive(false);
            fracturedObject.SetActive(true);
        }


    }
}
