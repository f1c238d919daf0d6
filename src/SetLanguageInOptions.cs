/*
 * This is a language option button. At Start it disables itself when the GameManager's current
 * language equals thisLanguage, so the active language can't be picked again, and
 * SetOptionsLanguage stores a new language number on the manager.
 */
using UnityEngine;
using UnityEngine.UI;

public class SetLanguageInOptions : MonoBehaviour
{
    private GameManagerWorld manager;
    private GameObject managerObject;
    [SerializeField] private int thisLanguage;

    // Start is called before the first frame update
    void Start()
    {
        managerObject = GameObject.FindGameObjectWithTag("GameManager");
        manager = managerObject.GetComponent<GameManagerWorld>();

        if (manager.GetLanguage() == thisLanguage)
        {
            gameObject.GetComponent<Button>().interactable = false;
        }
    }

    public void SetOptionsLanguage(int newValue)
    {
        manager.SetLanguage(newValue);
    }
}
