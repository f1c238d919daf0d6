using UnityEngine;

/// <summary>
/// Gives two creak sounds that other components call. Both play at volume 0.1.
/// </summary>
public class ShipCreak : MonoBehaviour
{
    // De AudioSource van het object
    AudioSource source;

    // De sound clips die het object kan spelen
    [SerializeField] private AudioClip creak1;
    [SerializeField] private AudioClip creak2;

    private void Start()
    {
        // Zet de AudioSource om naar een lokale variabele
        source = gameObject.GetComponent<AudioSource>();
    }

    // Functie om het creak geluid af te spelen
    public void Shipcreak1()
    {
        source.PlayOneShot(creak1, 0.1f);
    }

    // Functie om het alternatieve creak geluid af te spelen
    public void Shipcreak2()
    {
        source.PlayOneShot(creak2, 0.1f);
    }
}
