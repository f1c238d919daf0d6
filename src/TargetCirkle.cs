using UnityEngine;

/// <summary>
/// The drop marker under the cursor while an object is dragged. It hides its renderer, not its
/// object, so it stays findable by its "TargetCirkle" tag.
/// </summary>
public class TargetCirkle : MonoBehaviour
{
    private Renderer circleRenderer;

    void Start()
    {
        circleRenderer = gameObject.GetComponent<Renderer>();
        circleRenderer.enabled = false;
    }

    public void trueFollowMouse()
    {
        gameObject.GetComponent<Renderer>().enabled = true;
    }

    public void falseFollowMouse()
    {
        gameObject.GetComponent<Renderer>().enabled = false;
    }
}
