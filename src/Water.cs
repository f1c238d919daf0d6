using UnityEngine;

public class Water : MonoBehaviour
{
    [Header("Tween values")]
    [SerializeField]
    private float animationDuration = 100;

    private GameObject gObject;
    private Material mat;

    // Start is called before the first frame update
    void Start()
    {
        gObject = this.gameObject;
        mat = this.gameObject.GetComponent<Renderer>().material;
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
