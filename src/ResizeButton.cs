using DG.Tweening;
using UnityEngine;

/// <summary>
/// Once SaveGame has switched it on, hovering grows the button and leaving shrinks it back.
/// </summary>
public class ResizeButton : MonoBehaviour
{
    [SerializeField] private float bigSize = 1.1f;
    [SerializeField] private float normalSize = 1;
    private bool active;

    public void SetActive()
    {
        active = true;
    }

    private void OnMouseOver()
    {
        if (active)
        {
            gameObject.transform.DOScale(new Vector3(bigSize, bigSize, bigSize), 0.1f);
        }
    }

    private void OnMouseExit()
    {
        if (active)
        {
            gameObject.transform.DOScale(new Vector3(normalSize, normalSize, normalSize), 0.1f);
        }
    }
}
