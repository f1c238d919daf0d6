using DG.Tweening;
using UnityEngine;

/// <summary>
/// Bends the neck toward each tree while it is at size 2. The animation events call SetFrontTrue or
/// SetSideTrue, which eat the leaves and block a second play.
/// </summary>
public class Brachiosaurus : MonoBehaviour
{
    // Verschillende bomen waar de brachiosaurus zijn nek naartoe kan buigen
    [SerializeField] private GameObject frontTree;
    [SerializeField] private GameObject sideTree;

    [SerializeField] private GameObject pillar;

    // Alle verschillende bladeren
    [SerializeField] private GameObject frontLeaves;
    [SerializeField] private GameObject sideLeaves;

    // Alle verschillende vallende bladeren
    [SerializeField] private ParticleSystem leavesFallingFront;
    [SerializeField] private ParticleSystem leavesFallingSide;

    bool front;
    bool side;

    // De AudioSource van het object
    AudioSource source;

    // De sound clip die het object kan spelen
    [SerializeField] private AudioClip eatingSound;

    private void Start()
    {
        // Zet de AudioSource om naar een lokale variabele
        source = gameObject.GetComponent<AudioSource>();
    }

    private void Update()
    {
        // Als de boom de goed grootte heeft, speel dan de animatie voor de eerste boom af
        if(frontTree.GetComponent<ScaleObject>().GetSize() == 2 && front != true)
        {
            gameObject.GetComponent<Animator>().SetBool("front", true);
        }
        else if (frontTree.GetComponent<ScaleObject>().GetSize() != 2)
        {
            gameObject.GetComponent<Animator>().SetBool("front", false);
        }

        if (sideTree.GetComponent<ScaleObject>().GetSize() == 2 && side != true)
        {
            gameObject.GetComponent<Animator>().SetBool("side", true);
        }
        else if (sideTree.GetComponent<ScaleObject>().GetSize() != 2)
        {
            gameObject.GetComponent<Animator>().SetBool("side", false);
        }
    }

    // Functie om het geluid af te spelen met fade in en out
    public void PlaySound()
    {
        // Sets full volume at once before playing, because the fade out from the last call leaves
        // the source silent.
        source.DOFade(1, 0);
        source.PlayOneShot(eatingSound, 0.7f);
        source.DOFade(0, 3);
    }

    // Functie om de bladeren van de voorste boom weg te laten gaan en te laten vallen
    public void SetFrontTrue()
    {
        frontLeaves.transform.DOScale(new Vector3(0.01f, 0.01f, 0.01f), 1);
        leavesFallingFront.Play();
        front = true;
    }

    // En hetzelfde voor de side bomen en zet de pilaar op het einde van het spel tevoorschijn
    public void SetSideTrue()
    {
        // The pillar only appears through the side tree, not the front one.
        pillar.SetActive(true);
        pillar.transform.DOScale(new Vector3(0.5f, 0.5f, 0.5f), 0.5f);

        sideLeaves.transform.DOScale(new Vector3(0.01f, 0.01f, 0.01f), 1);
        leavesFallingSide.Play();
        side = true;
    }

    // Functie om te zorgen dat de nek van de brachiosaurus weer omhoog gaat
    public void SetFrontAnimFalse()
    {
        gameObject.GetComponent<Animator>().SetBool("front", false);
    }

    public void SetSideAnimFalse()
    {
        gameObject.GetComponent<Animator>().SetBool("side", false);
    }
}
