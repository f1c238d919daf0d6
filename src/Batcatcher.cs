using UnityEngine;
using DG.Tweening;

/// <summary>
/// Catches the object named "Bat", shows the caught bat, spawns a pillar and shakes the thorns.
/// </summary>
public class Batcatcher : MonoBehaviour
{
    [SerializeField] private GameObject bat;
    [SerializeField] private GameObject pillar;
    [SerializeField] private GameObject pillarSpawnLocation;
    [SerializeField] private GameObject thorns;
    private bool activated;

    private void Update()
    {
        //Put collider back if face is turned up
        if(activated == false)
        {
            // This runs every frame while not activated, so the layer is forced back to 14
            // whatever changes it.
            gameObject.layer = 14;
        }
    }


    private void OnTriggerEnter(Collider col)
    {
        //If bat collides, remove bat and flip on collider
        if(col.gameObject.name == "Bat")
        {
            // The match is by exact name, so a renamed bat will not trigger this.
            Destroy(col.gameObject);
            bat.SetActive(true);

            //Spawn pnilar at the trap locaiton and rotate the thorns bit
            Instantiate(pillar, pillarSpawnLocation.transform.position, pillar.transform.rotation);
            thorns.transform.DOPunchRotation(new Vector3(0, 20, 0), 0.3f, 10, 90);
            activated = true;
        }
    }
}
