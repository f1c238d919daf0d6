/*
 * Drives a season and day cycle from two ScaleObject sizes. The sun's size picks the season
 * particles and switches between a cold state and a warm state. Cold swaps the manager's music,
 * blocks the moon's interaction and locks the pillar unless it was already picked up, and warm
 * undoes those steps. This object's own size picks day, dusk or night, which sets the ambient
 * color, the active light and which of sun and moon is raised and selectable. Flags make each
 * transition run once per change rather than every frame.
 */
using UnityEngine;
using DG.Tweening;

public class PharosCampfire : MonoBehaviour
{
    [SerializeField]
    GameObject moon, sun, dayLight, nightLight, duskLight;
    [SerializeField]
    GameObject lighthouse, lighthouseWalls;
    [SerializeField]
    AudioClip normal, winter;
    /// <summary>
    /// warm and cold, and day, dusk and night, each act as one-of latches. A state's branch runs
    /// only on the frame that state is entered, then sets its own flag and clears the others.
    /// </summary>
    bool day, night, dusk, warm, cold;
    [SerializeField]
    GameObject winterParticles, fallParticles, summerParticles;
    [SerializeField]
    GameObject pillar;

    GameObject managerObject;
    GameManagerWorld manager;

    private void Start()
    {
        // The manager is found by name here, while the sibling scripts find it by tag.
        managerObject = GameObject.Find("GameManager");
        manager = managerObject.GetComponent<GameManagerWorld>();
    }

    // Update is called once per frame
    void Update()
    {
        // Particles for sizes 1 and 2 are set every frame. The size-0 particles are set only in
        // the cold transition below.
        if (sun.GetComponent<ScaleObject>().GetSize() == 1)
        {
            winterParticles.SetActive(false);
            fallParticles.SetActive(true);
            summerParticles.SetActive(false);
        }
        else if (sun.GetComponent<ScaleObject>().GetSize() == 2)
        {
            winterParticles.SetActive(false);
            fallParticles.SetActive(false);
            summerParticles.SetActive(true);
        }

        // Size 0 enters cold once, and any size of 1 or above enters warm once. Going from size 1
        // to 2 therefore does not restart the music.
        if (sun.GetComponent<ScaleObject>().GetSize() == 0 && !cold)
        {
            manager.GetComponent<AudioSource>().clip = winter;
            manager.GetComponent<AudioSource>().Play();
            winterParticles.SetActive(true);
            fallParticles.SetActive(false);
            summerParticles.SetActive(false);
            moon.GetComponent<TwoObjectInteraction>().SetCantInteract(true);

            // If PickUpObject reports the pillar as activated, it keeps its state. Otherwise it is
            // frozen in place: its Rigidbody is made kinematic and its scaling, selection, pickup
            // and interaction are disabled.
            if (!pillar.GetComponent<PickUpObject>().GetActivated())
            {
                pillar.GetComponent<ScaleObject>().cantScaleSet();
                pillar.GetComponent<ScaleObject>().CantSelectSet();
                pillar.GetComponent<ScaleObject>().CanNotPickUpSet();
                pillar.GetComponent<Rigidbody>().isKinematic = true;
                pillar.GetComponent<PickUpObject>().SetCantInteract(true);
            }

            warm = false;
            cold = true;
        }
        else if (sun.GetComponent<ScaleObject>().GetSize() >= 1 && !warm)
        {
            manager.GetComponent<AudioSource>().clip = normal;
            manager.GetComponent<AudioSource>().Play();
            moon.GetComponent<TwoObjectInteraction>().SetCantInteract(false);

            // Mirrors the cold lock by restoring the pillar's scaling, selection, pickup, physics
            // and interaction, unless the pillar is already activated.
            if (!pillar.GetComponent<PickUpObject>().GetActivated())
            {
                pillar.GetComponent<ScaleObject>().canScaleSet();
                pillar.GetComponent<ScaleObject>().CanSelect();
                pillar.GetComponent<ScaleObject>().CanPickUpSet();
                pillar.GetComponent<Rigidbody>().isKinematic = false;
                pillar.GetComponent<PickUpObject>().SetCantInteract(false);
            }

            cold = false;
            warm = true;
        }


        //lighthouse
        if (this.gameObject.GetComponent<ScaleObject>().GetSize() == 0 && !day)
        {
            // Killing the running tweens on both bodies first keeps a previous transition's move
            // or scale from fighting the new one.
            sun.transform.DOKill();
            moon.transform.DOKill();

            // Day and dusk use the same ambient color; only night uses a different one.
            RenderSettings.ambientLight = new Color32(231, 183, 255, 255);

            //daylight
            dayLight.SetActive(true);
            duskLight.SetActive(false);
            nightLight.SetActive(false);

            // The moon is shrunk to near zero, lowered to y 2 and blocked from scaling and
            // selection, so it cannot be used while hidden.
            moon.transform.DOScale(new Vector3(0.001f, 0.001f, 0.001f), 0.1f);
            moon.transform.DOMoveY(2f, 0.1f, false);
            moon.GetComponent<ScaleObject>().cantScaleSet();
            moon.GetComponent<ScaleObject>().CantSelectSet();

            // The sun is raised to y 12 and rescaled to match its own current size. For example,
            // size 1 calls DoScaleNormal, which restores the sun after a dusk or night shrink.
            if (sun.GetComponent<ScaleObject>().GetSize() == 0)
            {
                sun.transform.DOMoveY(12f, 0.3f, false);
                sun.GetComponent<ScaleObject>().DoScaleSmall();
                sun.GetComponent<ScaleObject>().canScaleSet();
                sun.GetComponent<ScaleObject>().CanSelect();
            }
            else if (sun.GetComponent<ScaleObject>().GetSize() == 1)
            {
                sun.transform.DOMoveY(12f, 0.3f, false);
                sun.GetComponent<ScaleObject>().DoScaleNormal();
                sun.GetComponent<ScaleObject>().canScaleSet();
                sun.GetComponent<ScaleObject>().CanSelect();
            }
            else if (sun.GetComponent<ScaleObject>().GetSize() == 2)
            {
                sun.transform.DOMoveY(12f, 0.3f, false);
                sun.GetComponent<ScaleObject>().DoScaleBig();
                sun.GetComponent<ScaleObject>().canScaleSet();
                sun.GetComponent<ScaleObject>().CanSelect();
            }

            dusk = false;
            night = false;
            day = true;
        }
        // Dusk hides both the sun and the moon the same way, so neither can be scaled or selected
        // until day or night returns.
        if (this.gameObject.GetComponent<ScaleObject>().GetSize() == 1 && !dusk)
        {
            sun.transform.DOKill();
            moon.transform.DOKill();

            RenderSettings.ambientLight = new Color32(231, 183, 255, 255);

            //duskLight
            duskLight.SetActive(true);
            dayLight.SetActive(false);
            nightLight.SetActive(false);

            moon.transform.DOScale(new Vector3(0.001f, 0.001f, 0.001f), 0.1f);
            moon.transform.DOMoveY(2f, 0.1f, false);
            moon.GetComponent<ScaleObject>().cantScaleSet();
            moon.GetComponent<ScaleObject>().CantSelectSet();

            sun.transform.DOScale(new Vector3(0.001f, 0.001f, 0.001f), 0.1f);
            sun.transform.DOMoveY(2f, 0.1f, false);
            sun.GetComponent<ScaleObject>().cantScaleSet();
            sun.GetComponent<ScaleObject>().CantSelectSet();

            night = false;
            day = false;
            dusk = true;
        }
        if (this.gameObject.GetComponent<ScaleObject>().GetSize() == 2 && !night)
        {
            sun.transform.DOKill();
            moon.transform.DOKill();

            RenderSettings.ambientLight = new Color32(114, 134, 255, 255);

            //nightEffect
            nightLight.SetActive(true);
            duskLight.SetActive(false);
            dayLight.SetActive(false);

            sun.transform.DOScale(new Vector3(0.001f, 0.001f, 0.001f), 0.1f);
            sun.transform.DOMoveY(2f, 0.1f, false);
            sun.GetComponent<ScaleObject>().cantScaleSet();
            sun.GetComponent<ScaleObject>().CantSelectSet();

            // Night mirrors day with the roles swapped: the moon rises to y 12 at the scale its
            // size calls for and becomes selectable.
            if (moon.GetComponent<ScaleObject>().GetSize() == 0)
            {
                moon.transform.DOMoveY(12f, 0.3f, false);
                moon.GetComponent<ScaleObject>().DoScaleSmall();
                moon.GetComponent<ScaleObject>().canScaleSet();
                moon.GetComponent<ScaleObject>().CanSelect();
            }
            else if (moon.GetComponent<ScaleObject>().GetSize() == 1)
            {
                moon.transform.DOMoveY(12f, 0.3f, false);
                moon.GetComponent<ScaleObject>().DoScaleNormal();
                moon.GetComponent<ScaleObject>().canScaleSet();
                moon.GetComponent<ScaleObject>().CanSelect();
            }
            else if (moon.GetComponent<ScaleObject>().GetSize() == 2)
            {
                moon.transform.DOMoveY(12f, 0.3f, false);
                moon.GetComponent<ScaleObject>().DoScaleBig();
                moon.GetComponent<ScaleObject>().canScaleSet();
                moon.GetComponent<ScaleObject>().CanSelect();
            }

            dusk = false;
            day = false;
            night = true;
        }
    }
}
