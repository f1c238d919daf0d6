using DG.Tweening;
using UnityEngine;

/// <summary>
/// Swaps in the broken head and the pillar 1.5 s after the object becomes active, then turns itself
/// off.
/// </summary>
public class BreakMedusa : MonoBehaviour
{
    float timer = 1.5f;

    // De gebroken medusa kop
    [SerializeField] private GameObject brokenMedusa;

    // De pilaar
    [SerializeField] private GameObject pillar;

    // De AudioSource en de audio clip van het object
    [SerializeField] private AudioSource source;
    [SerializeField] private AudioClip breakingSound;


    private void Update()
    {
        // Tel de tijd af zolang het object actief is
        if (gameObject.activeInHierarchy && timer >= 0)
        {
            timer -= Time.deltaTime;
        }

        if(timer <= 0)
        {
            brokenMedusa.SetActive(true);
            pillar.SetActive(true);
            pillar.transform.DOScale(new Vector3(0.4f, 0.4f, 0.4f), 0.4f);
            source.PlayOneShot(breakingSound, 0.7f);
            // Turning the object off stops Update, so the swap happens only once.
            gameObject.SetActive(false);
        }
    }
}
