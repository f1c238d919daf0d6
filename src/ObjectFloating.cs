using UnityEngine;

/// <summary>
/// Bobs around the starting height until IsFalling is called.
/// </summary>
public class ObjectFloating : MonoBehaviour
{
    [SerializeField]
    float floatStrength = 0.5f;
    float originalY;
    bool falling;



    // Start is called before the first frame update
    void Start()
    {
        originalY = this.transform.position.y;
    }

    // Update is called once per frame
    void Update()
    {
        if (!falling)
        {
            // Only Y is overwritten; with strength 0.5 the object moves between originalY - 0.5
            // and originalY + 0.5 over a sine period of about 6.28 seconds.
            transform.position = new Vector3(this.transform.position.x, originalY + (Mathf.Sin(Time.time) * floatStrength), this.transform.position.z);
        }
    }

    public void IsFalling()
    {
        falling = true;
    }
}
