using UnityEngine;

public class DisableTortoiseCounter : MonoBehaviour
{
    GameManagerWorld manager;
    GameObject managerObject;
    // Start is called before the first frame update
    void Start()
    {
        managerObject = GameObject.FindGameObjectWithTag("GameManager");
        manager = managerObject.GetComponent<GameManagerWorld>();
    }

    // Update is called once per frame
    void Update()
    {
        // Hides itself once exactly one secret is unlocked; being inactive stops further checks.
        if (manager.GetUnlockedSecrets() == 1)
        {
            gameObject.SetActive(false);
        }
        
    }
}
