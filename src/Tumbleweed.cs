using UnityEngine;
using DG.Tweening;

public class Tumbleweed : MonoBehaviour
{
    private Sequence mySequence;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Starts a new 15-second tween toward world point (-50, 0, -13) on every frame.
        DOTween.Sequence().Append(this.gameObject.transform.DOMove(new Vector3(-50f, 0, -13f), 15f));
    }
}
