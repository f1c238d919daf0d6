/*
 * Spins the tornado every frame and shows or hides it by the cloud's size. At size 2 the tornado
 * and tortoise rock grow to double scale, dust appears and the sound fades in; at any other size
 * everything shrinks to near zero and fades out.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using TMPro;

public class Tornado : MonoBehaviour
{
    [SerializeField] GameObject cloud;
    [SerializeField] GameObject tornadoPoint;
    [SerializeField] GameObject dust1;
    [SerializeField] GameObject dust2;
    [SerializeField] GameObject tortoiseRock;
    [SerializeField] float rotAmount;
    AudioSource source;
    bool activated;

    void Start()
    {
        source = gameObject.GetComponent<AudioSource>();
    }

    void Update()
    {
        transform.Rotate(0, 0, rotAmount * Time.deltaTime);
        if(cloud.gameObject.GetComponent<ScaleObject>().GetSize() == 2)
        {
            // These tweens are started again each frame toward the same target, so they keep
            // heading there while the size holds.
            transform.gameObject.transform.DOScale(new Vector3(2, 2, 2), 1.5f);
            tortoiseRock.transform.DOScale(new Vector3(2,2,2), 2f);
            dust1.SetActive(true);
            dust2.SetActive(true);
            source.DOFade(0.2f, 1.5f);
        }
        else
        {
            transform.gameObject.transform.DOScale(new Vector3(0.001f, 0.001f, 0.001f), 1.5f);
            tortoiseRock.transform.DOScale(new Vector3(0.001f, 0.001f, 0.001f), 2);
            dust1.SetActive(false);
            dust2.SetActive(false);
            source.DOFade(0f, 1.5f);
        }
    }
}
