/*
 * When the horn first reaches size 2, slides the flag to local Z tweenValue and grows it to unit
 * scale, both over tweenSpeed seconds, and shakes this object's rotation for one second.
 */
using UnityEngine;
using DG.Tweening;

public class Flag : MonoBehaviour
{
    
    [SerializeField]
    private GameObject horn;

    [SerializeField]
    private GameObject flag;

    [SerializeField]
    private float tweenValue;

    [SerializeField]
    private float tweenSpeed;

    private bool activated;

    // Update is called once per frame
    void Update()
    {
        if(horn.GetComponent<ScaleObject>().GetSize() == 2 && !activated)
        {
            flag.transform.DOLocalMoveZ(tweenValue, tweenSpeed, false);
            flag.transform.DOScale(new Vector3(1, 1, 1), tweenSpeed);
            gameObject.transform.DOShakeRotation(1, 30, 10, 30);

            activated = true;
        }
    }
}
