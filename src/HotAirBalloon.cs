/*
 * While the clouds are at size 2, the balloon is tweened toward balloonPoint over six seconds,
 * with a new tween started each frame. At size 0 or 1 its tweens are killed, leaving it where it
 * stopped.
 */
using UnityEngine;
using DG.Tweening;

public class HotAirBalloon : MonoBehaviour
{
    [SerializeField]
    private GameObject clouds;

    [SerializeField]
    private Transform balloonPoint;
        void Update()
    {
        if(clouds.GetComponent<ScaleObject>().GetSize() == 0){
            DOTween.Kill(gameObject.transform);
        }
        else if(clouds.GetComponent<ScaleObject>().GetSize() == 1){
            DOTween.Kill(gameObject.transform);
        }
        else if(clouds.GetComponent<ScaleObject>().GetSize() == 2){
            gameObject.transform.DOMove(balloonPoint.position, 6);
        }
        
    }
}
