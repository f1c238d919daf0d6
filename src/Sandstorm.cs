/*
 * While the clouds' ScaleObject is at size 2, shrinks the sandstorm toward zero over 20 seconds
 * and shows the large dust effect; it is destroyed once every axis is below 0.1. At clouds size 1
 * it only switches to the small dust. Any other size kills the shrink tween and hides both
 * effects, so a later size 2 starts a new 20-second tween from the current scale.
 */
using UnityEngine;
using DG.Tweening;

public class Sandstorm : MonoBehaviour
{
    [SerializeField] GameObject clouds;
    [SerializeField] GameObject dust;
    [SerializeField] GameObject littleDust;

    GameObject manager;

    bool gone;

    void Start()
    {
        manager = GameObject.FindGameObjectWithTag("GameManager");
    }


    void FixedUpdate()
    {
        if (clouds.GetComponent<ScaleObject>().GetSize() == 2 && !gone)
        {
            gameObject.transform.DOScale(new Vector3(0, 0, 0), 20);
            dust.SetActive(true);
            littleDust.SetActive(false);

            if (gameObject.transform.localScale.x < 0.1f &&
                gameObject.transform.localScale.z < 0.1f &&
                gameObject.transform.localScale.y < 0.1f)
            {
                Destroy(gameObject);
                gone = true;
            }
        }
        else if (clouds.GetComponent<ScaleObject>().GetSize() == 1 && !gone)
        {
            dust.SetActive(false);
            littleDust.SetActive(true);
        }
        else
        {
            gameObject.transform.DOKill();
            littleDust.SetActive(false);
            dust.SetActive(false);
        }
    }
}
