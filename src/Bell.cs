using DG.Tweening;
using UnityEngine;

/// <summary>
/// Rings every time the score counter enters the trigger, but brings out the pillar only on the
/// first hit.
/// </summary>
public class Bell : MonoBehaviour
{
    // Het Score Counter
    [SerializeField] private GameObject scoreCounter;

    // De pilaar waar de kogelbaan op gaat staan
    [SerializeField] private GameObject bellPillar;

    // De AudioSource van het object
    AudioSource source;

    // De geluiden die het object kan afspelen
    [SerializeField] private AudioClip bellSound;
    [SerializeField] private AudioClip spawnSound;

    bool actived;

    private void Start()
    {
        // Zet de AudioSource om naar een lokale variabele
        source = gameObject.GetComponent<AudioSource>();
    }

    private void OnTriggerEnter(Collider col)
    {
        // Als de score counter de bel raakt doe dan een effect
        if (col.gameObject == scoreCounter)
        {
            gameObject.transform.DOPunchRotation(new Vector3(0, 10, 0), 1.5f, 2, 1);
            source.PlayOneShot(bellSound, 0.7f);

            // En zet de eerste keer de pilaar neer
            if (actived != true)
            {
                bellPillar.SetActive(true);
                // The pillar scales to 0.2, starting from whatever scale it had in the scene.
                bellPillar.transform.DOScale(new Vector3(0.2f, 0.2f, 0.2f), 0.5f);
                source.PlayOneShot(spawnSound, 0.7f);
                actived = true;
            }
        }
    }
}
