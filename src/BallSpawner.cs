using UnityEngine;

/// <summary>
/// Keeps one ball alive, spawning a new one whenever SetSpawned clears spawned.
/// </summary>
public class BallSpawner : MonoBehaviour
{
    [SerializeField]
    private GameObject golfball;

    private bool spawned;


    //If the new ball will spawn in on a different layer then the boat
    [SerializeField]
    private bool spawnLate;
    [SerializeField]
    private float spawnTime;
    [SerializeField]
    private GameObject parentObj;
    [SerializeField]
    private bool spawnInOtherParent;

    /// <summary>
    /// Counts down only when spawnLate is set; it starts at 0, so the first ball still appears
    /// without delay.
    /// </summary>
    private float spawnTimer;

    //If the ball is on the other layer so another ball wont spawn
    private bool cantSpawn;


    /// <summary>
    /// The non-parent and parent branches differ only in parenting the new ball to parentObj.
    /// </summary>
    void Update()
    {
        //if "cant spawn" isn't true, the ball will spawn on the boat in the configuration that it should, at the right time
        if (!cantSpawn)
        {
            if (!spawned && !spawnInOtherParent)
            {
                if (!spawnLate)
                {
                    Instantiate(golfball, transform.position, golfball.transform.rotation);
                    spawned = true;
                }
                else if (spawnLate)
                {
                    if (spawnTimer >= 0)
                        spawnTimer -= Time.deltaTime;

                    else if (spawnTimer <= 0)
                    {
                        Instantiate(golfball, transform.position, golfball.transform.rotation);
                        spawned = true;
                    }
                }
            }
            else if (!spawned && spawnInOtherParent)
            {
                if (!spawnLate)
                {
                    GameObject obj = Instantiate(golfball, transform.position, golfball.transform.rotation);
                    obj.transform.parent = parentObj.transform;
                    spawned = true;
                }
                else if (spawnLate)
                {
                    if (spawnTimer >= 0)
                        spawnTimer -= Time.deltaTime;

                    else if (spawnTimer <= 0)
                    {
                        GameObject obj = Instantiate(golfball, transform.position, golfball.transform.rotation);
                        obj.transform.parent = parentObj.transform;
                        spawned = true;
                    }
                }
            }
        }
    }

    //Function to set bool
    public void SetSpawned()
    {
        // Reloads the delay on every respawn request so each later ball waits spawnTime seconds.
        if(spawnLate)
            spawnTimer = spawnTime;

        spawned = false;
    }

    //Function to set bool
    public void SetCantSpawn()
    {
        // Nothing clears this flag, so spawning stays off for the rest of the scene.
        cantSpawn = true;
    }

}
