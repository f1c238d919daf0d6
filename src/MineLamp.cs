using UnityEngine;

/// <summary>
/// Sets the light range from the lamp's size; any size outside 0–2 keeps the last range.
/// </summary>
public class MineLamp : MonoBehaviour
{
    [SerializeField] GameObject lamp;
    Light light;

    [SerializeField] float small;
    [SerializeField] float med;
    [SerializeField] float big;

    // Start is called before the first frame update
    void Start()
    {
        light = gameObject.GetComponent<Light>();
    }

    // Update is called once per frame
    void Update()
    {
        if (lamp.GetComponent<ScaleObject>().GetSize() == 0) {
            light.range = small;
        }
        else if (lamp.GetComponent<ScaleObject>().GetSize() == 1) {
            light.range = med;
        }
        else if (lamp.GetComponent<ScaleObject>().GetSize() == 2) {
            light.range = big;
            }
    }
}
