using TMPro;
using UnityEngine;

/// <summary>
/// Shows how many pippins have been found; the text is updated every frame.
/// </summary>
public class TortoiseCounterDisplay : MonoBehaviour
{
    private GameManagerWorld manager;
    private GameObject managerObject;
    [SerializeField] private TextMeshProUGUI counter;

    // Start is called before the first frame update
    void Start()
    {
        managerObject = GameObject.FindGameObjectWithTag("GameManager");
        manager = managerObject.GetComponent<GameManagerWorld>();
    }

    // Update is called once per frame
    void Update()
    {
        counter.SetText(manager.GetTortoises().Count.ToString());
    }
}
