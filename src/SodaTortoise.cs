/*
 * The first time an object named Bepsi enters this trigger, shows the tortoise soda, grows it to
 * scale 3 over half a second and pushes it along Z with a force of 45000. The active flag stops
 * this from repeating.
 */
using UnityEngine;
using DG.Tweening;

public class SodaTortoise : MonoBehaviour
{
    [SerializeField] private GameObject tortoiseSoda;
    private bool active = false;

    private void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.name == "Bepsi" && !active)
        {
            tortoiseSoda.SetActive(true);
            tortoiseSoda.transform.DOScale(new Vector3(3, 3, 3), 0.5f);
            tortoiseSoda.GetComponent<Rigidbody>().AddForce(new Vector3(0, 0, 45000));
            active = true;
        }
    }
}
