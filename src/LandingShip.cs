/*
 * Lands the ship once the planet is scaled up. While the planet's size is 2, Update locks the
 * planet's scaling and selection, stops the rotator, and tweens the ship toward the transform
 * point while turning it to face that point. When the planet enters the ship's trigger, a
 * transition animation and sound start. 1.1 seconds later, FixedUpdate swaps the ambient colour
 * and the ground material and switches from the space object to the mars object.
 */
using DG.Tweening;
using UnityEngine;

public class LandingShip : MonoBehaviour
{
    [SerializeField] GameObject planet;
    [SerializeField] GameObject tranformPoint;
    [SerializeField] GameObject rotator;
    [SerializeField] GameObject transition;
    [SerializeField] AudioClip landingSound;
    [SerializeField] GameObject ground;
    [SerializeField] Material groundMat;
    [SerializeField] GameObject mars;
    [SerializeField] GameObject space;
    float timer = 1.1f;
    bool landing;

    void Update()
    {
        // Repeats every frame while the size is 2, starting fresh 10-second move and 2-second look
        // tweens each time.
        if (planet.GetComponent<ScaleObject>().GetSize() == 2) {
            planet.GetComponent<ScaleObject>().cantScaleSet();
            planet.GetComponent<ScaleObject>().CantSelectSet();
            transform.DOMove(new Vector3(tranformPoint.transform.position.x, tranformPoint.transform.position.y, tranformPoint.transform.position.z), 10);
            transform.DOLookAt(new Vector3(tranformPoint.transform.position.x, tranformPoint.transform.position.y, tranformPoint.transform.position.z), 2);

    
            rotator.GetComponent<BatRotation>().SetCantRotate();
        }
    }

    private void FixedUpdate() {
        if (timer >= 0 && landing)
        {
            timer -= Time.deltaTime;
        }
        if (landing && timer <= 0) {
            RenderSettings.ambientLight = new Color32(255,130,114,255);
            ground.GetComponent<Renderer>().material = groundMat;
            mars.SetActive(true);
            space.SetActive(false);
        }
    }

    private void OnTriggerEnter(Collider col) {
        if (col.gameObject == planet) {
            transition.GetComponent<Animator>().SetBool("Active", true);
            transition.GetComponent<AudioSource>().PlayOneShot(landingSound, 0.2f);
            landing = true;
        }
    }
}
