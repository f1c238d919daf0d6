using DG.Tweening;
using UnityEngine;

public class TreeRustle : MonoBehaviour
{
    // De particle system van de bladeren
    [SerializeField] private ParticleSystem leafes;

    // De sound clip van het ruisen
    [SerializeField] private AudioClip treeRustle;

    // De AudioSource van het object
    AudioSource source;

    private void Start()
    {
        // Zet de AudioSource om naar een lokale variabele
        source = gameObject.transform.parent.GetComponent<AudioSource>();
    }

    /// <summary>
    /// The match is by the exact object name, so renaming the toucan in the scene stops the rustle.
    /// </summary>
    private void OnTriggerEnter(Collider col)
    {
        // Als de toucan bij de boom komt, laat de bladeren ruisen en de boom bewegen
        if (col.gameObject.name == "Toekan")
        {
            leafes.Play();
            source.PlayOneShot(treeRustle, 0.7f);
            gameObject.transform.parent.transform.DOPunchRotation(new Vector3(0, 20, 0), 0.5f, 10, 1);
        }
    }
}
