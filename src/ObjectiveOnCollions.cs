using UnityEngine;

/// <summary>
/// Marks an objective done on the first collision with an object named objectName.
/// </summary>
public class ObjectiveOnCollions : MonoBehaviour
{
    GameObject canvas;
    [SerializeField] string objectName;
    [SerializeField] GameObject objectivetext;
    bool activated = false;

    // Start is called before the first frame update
    void Start()
    {
        // Looks up the canvas by name; it must carry LevelComplete.
        canvas = GameObject.Find("Canvas");
    }

    //on collision with object, use canvas script instance, 
    //iterate the object comple counter
    //deactivate this objectives text during the game
    private void OnCollisionEnter(Collision col)
    {
        if(col.gameObject.name == objectName && activated == false)
        {
            canvas.GetComponent<LevelComplete>().CompletePlus();
            objectivetext.SetActive(false);
            activated = true;
        }
    }
}
