/*
 * Bounces catapult ammo off the stall. Anything tagged CatapultAmmo that enters the trigger is
 * destroyed and replaced, at this trigger's position and rotation, by one of three bounce prefabs
 * chosen by the stall's size, with a scale shake and a sound.
 */
using DG.Tweening;
using UnityEngine;

public class Marketstall : MonoBehaviour
{
    [SerializeField] GameObject bounceAmmo0;
    [SerializeField] GameObject bounceAmmo1;
    [SerializeField] GameObject bounceAmmo2;

    [SerializeField] GameObject bounceMarket;
    [SerializeField] GameObject marketstall;


    AudioSource source;
    [SerializeField]AudioClip bounceSound;

    private void Start() {
        source = marketstall.GetComponent<AudioSource>();
    }

    private void OnTriggerEnter(Collider col) {
        
        // Sizes 0, 1 and 2 select bounceAmmo0, bounceAmmo1 and bounceAmmo2; ammo entering at any
        // other size passes untouched. Only the tag is checked here, while Castle matches by name.
        if (col.gameObject.tag  == "CatapultAmmo" && marketstall.GetComponent<ScaleObject>().GetSize() == 0) {
            
            Destroy(col.gameObject);
            GameObject thisAmmo = Instantiate(bounceAmmo0, transform.position, transform.rotation);
            bounceMarket.transform.DOShakeScale(0.3f, 0.5f, 10);
            source.PlayOneShot(bounceSound, 0.4f);

        }

        else if (col.gameObject.tag == "CatapultAmmo" && marketstall.GetComponent<ScaleObject>().GetSize() == 1)
        {
            
            Destroy(col.gameObject);
            GameObject thisAmmo = Instantiate(bounceAmmo1, transform.position, transform.rotation);
            bounceMarket.transform.DOShakeScale(0.3f, 0.5f, 10);
            source.PlayOneShot(bounceSound, 0.4f);

        }
        else if (col.gameObject.tag == "CatapultAmmo" && marketstall.GetComponent<ScaleObject>().GetSize() == 2)
        {
            
            Destroy(col.gameObject);
            GameObject thisAmmo = Instantiate(bounceAmmo2, transform.position, transform.rotation);
            bounceMarket.transform.DOShakeScale(0.3f, 0.5f, 10);
            source.PlayOneShot(bounceSound, 0.4f);

        }

    }
}
