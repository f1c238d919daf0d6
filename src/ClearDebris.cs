/*
 * Shrinks the object toward 0.01 scale with a five-second tween that is started again every frame.
 */
using DG.Tweening;
using UnityEngine;

public class ClearDebris : MonoBehaviour
{

    private void Update() {
        transform.DOScale(new Vector3(0.01f, 0.01f, 0.01f), 5);
    }

}
