/*
 * On spawn, pops the object to a uniform scale of size with an overshoot over 0.3 seconds and
 * gives its rigidbody one push of (xPush, yPush, zPush).
 */
using UnityEngine;
using DG.Tweening;

public class PushOutLoot : MonoBehaviour
{
    [SerializeField]
    private float size;

    [SerializeField]
    private float xPush;

    [SerializeField]
    private float yPush;

    [SerializeField]
    private float zPush;

    
    void Start()
    {
        gameObject.transform.DOScale(new Vector3(size, size, size), 0.3f).SetEase(Ease.OutBack);
        gameObject.GetComponent<Rigidbody>().AddForce(new Vector3(xPush, yPush, zPush));
    }

}
