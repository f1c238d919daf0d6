using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Boot scene: loads the main menu on the first physics step.
/// </summary>
public class StartUpScript : MonoBehaviour
{
    private GameObject manager;


    // Start is called before the first frame update
    void Start()
    {
        manager = GameObject.FindGameObjectWithTag("GameManager");
    }

    private void FixedUpdate()
    {
        SceneManager.LoadScene("Main Menu");
    }
}
