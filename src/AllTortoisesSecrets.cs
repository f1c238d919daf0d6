/*
 * Shows or hides a set of objects depending on whether the world manager has collected enough
 * tortoises, and settles this only once.
 */
using UnityEngine;

public class AllTortoisesSecrets : MonoBehaviour
{
    [SerializeField] GameObject[] objects;
    int requiredTortoises;
    GameManagerWorld manager;
    GameObject managerObject;
    bool activated;

    void Start()
    {
        managerObject = GameObject.FindGameObjectWithTag("GameManager");
        manager = managerObject.GetComponent<GameManagerWorld>();
        requiredTortoises = manager.GetNeededTortoises();
    }

    void Update()
    {
        // The first frame with a non-empty array decides the outcome: enough tortoises shows every
        // object, otherwise all are hidden. Setting activated inside either loop stops later
        // frames from changing it.
        if (manager.GetTortoises().Count >= requiredTortoises && activated == false)
        {
           foreach(GameObject obj in objects)
            {
                obj.SetActive(true);
                activated = true;
            }
        }
        else if(manager.GetTortoises().Count != requiredTortoises && activated == false)
        {
            foreach (GameObject obj in objects)
            {
                obj.SetActive(false);
                activated= true;
            }
        }
    }
}
