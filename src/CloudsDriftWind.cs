/*
 * When the cloud reaches size 2, it locks its own scaling, tweens its scale toward 0.5 and allows
 * the object tagged Sun to be scaled. Once its local scale is exactly zero, the cloud destroys
 * itself.
 */
using UnityEngine;
using DG.Tweening;

public class CloudsDriftWind : MonoBehaviour
{
    GameObject sun;
    [SerializeField] GameObject particles;
    int completeCounter;
    bool activated = false;

    private void Awake()
    {
        sun = GameObject.FindGameObjectWithTag("Sun");
    }

    void Update()
    {
        if (this.gameObject.GetComponent<ScaleObject>().GetSize() == 2)
        {
            this.gameObject.GetComponent<ScaleObject>().cantScaleSet();
            this.gameObject.transform.DOScale(new Vector3(0.5f, 0.5f, 0.5f), 3f);
            this.gameObject.transform.DOScale(new Vector3(0.5f, 0.5f, 0.5f), 5f);
            sun.GetComponent<ScaleObject>().canScaleSet();
            activated = true;
        }

        if (this.gameObject.transform.localScale == new Vector3(0f, 0f, 0f))
        {
            Destroy(this.gameObject);
        }
    }
}
