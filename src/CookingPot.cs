/*
 * Runs the pot-on-fire step through trigger callbacks with the fire point. While the resting pot
 * overlaps the point and the fire is lit or boiling is under way, the pot is snapped in place and
 * a success sound plays once per visit. At pot size 2 with a lit fire, the pot turns kinematic,
 * the pillar shrinks, the water rises, and smoke and sound start. Leaving the point halts the
 * tweens and sound and frees the pot.
 */
using UnityEngine;
using DG.Tweening;

public class CookingPot : MonoBehaviour
{
    
    [SerializeField]
    private GameObject water;

    [SerializeField]
    private GameObject openPot;

    [SerializeField]
    private GameObject pillar;

    [SerializeField]
    private GameObject firePoint;

    [SerializeField]
    private GameObject fire;

    [SerializeField]
    private AudioClip correctSound;

    [SerializeField]
    private AudioClip waterBoiling;

    [SerializeField]
    private ParticleSystem boilingSmoke;

    private bool activated = false;
    private bool onFire = false;
    
    private void OnTriggerStay(Collider col) {
        // Only acts while the pot rests on the fire point, not while it is carried, and only when
        // the fire is lit or the pot is still boiling.
        if(col.gameObject == firePoint && (fire.GetComponent<ScaleObject>().GetSize() >= 1 || onFire) && !gameObject.GetComponent<ScaleObject>().isPickedUp())
        {
            // Snapping on every stay step keeps the pot seated even if physics nudges it.
            gameObject.transform.position = firePoint.transform.position;
            if(!activated){
                gameObject.GetComponent<AudioSource>().PlayOneShot(correctSound);
                activated = true;
            }

            if(fire.GetComponent<ScaleObject>().GetSize() >= 1 && !onFire && gameObject.GetComponent<ScaleObject>().GetSize() == 2){
                gameObject.GetComponent<Rigidbody>().isKinematic = true;

                openPot.GetComponent<AudioSource>().PlayOneShot(waterBoiling, 0.7f);

                pillar.transform.DOScale(new Vector3(0.2f, 0.2f, 0.2f), 4);
                boilingSmoke.Play();
                water.transform.DOScaleZ(0.3f, 4);

                onFire = true;
            }
            else if(fire.GetComponent<ScaleObject>().GetSize() == 0 || gameObject.GetComponent<ScaleObject>().GetSize() <= 1){
                    openPot.GetComponent<AudioSource>().Stop();
                    water.transform.DOKill();

                    onFire = false;
            }

        }
    }

    private void OnTriggerExit(Collider col) {
        if(col.gameObject == firePoint)
        {
            water.transform.DOKill();
            pillar.transform.DOKill();
            openPot.GetComponent<AudioSource>().Stop();

            gameObject.GetComponent<Rigidbody>().isKinematic = false;

            activated = false;
        }
    }
}
