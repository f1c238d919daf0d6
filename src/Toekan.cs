using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

/// <summary>
/// Steers the toucan to a tree at size 2. Once no tree has that size it flies to flyAwayLocation,
/// swaps the fake pillar for the real one and then stops acting.
/// </summary>
public class Toekan : MonoBehaviour
{
    // De fake pilaar die de toucan uiteindelijk gaat vervangen
    [SerializeField] private GameObject fakePillar;

    // De pilaar die de toucan gaat spawnen
    [SerializeField] private GameObject pillarSpawner;

    // De locatie waar de toucan naartoe gaat vliegen
    [SerializeField] private GameObject flyAwayLocation;

    // Alle punten waar hij kan landen
    [SerializeField] private List<GameObject> treePositions;

    // Op dit moment actieve boom waar hij op gaat landen
    [SerializeField] private GameObject currentTree;

    // De AudioSource van het object
    AudioSource source;

    // De sound clips die het object kan spelen
    [SerializeField] private AudioClip toucanSound1;
    [SerializeField] private AudioClip toucanSound2;

    private int count;
    bool flyAway;
    bool activated;

    private void Start()
    {
        // Zet de Audiosource om naar een lokale variabele
        source = gameObject.GetComponent<AudioSource>();
        source.PlayOneShot(toucanSound1, 0.5f);
    }

    void FixedUpdate()
    {
        
        // A new DOMove is started every physics step with the current position as the start. The
        // toucan therefore eases toward the tree rather than following one fixed tween.
        if (activated != true)
        {
            // Laat de toucan naar zijn huidige boom bewegen zolang hij niet wegvliegt
            if (currentTree != flyAwayLocation)
            {
                gameObject.transform.DOMove(currentTree.transform.position, 2);
                gameObject.transform.DOLookAt(currentTree.transform.position, 0.2f);
            }

            // Check of zijn huidige boom niet de juiste grootte heeft
            if (currentTree.transform.parent.GetComponent<ScaleObject>().GetSize() < 2)
            {
                // Loop door alle plekken waar hij kan landen
                for (count = 0; count < treePositions.Count; count++)
                {
                    // Zoek degene die precies de goede grootte heeft
                    if (treePositions[count].transform.parent.GetComponent<ScaleObject>().GetSize() == 2)
                    {
                        // The first tree at size 2 wins. Trees are checked in list order.
                        currentTree = treePositions[count];
                        break;
                    }
                    // En als ze allemaal niet precies de goede grootte hebben, vlieg dan weg
                    if (count == treePositions.Count - 1 && treePositions[count].transform.parent.GetComponent<ScaleObject>().GetSize() < 2)
                    {
                        // Only the last tree in the list is reached with no size-2 tree before it.
                        currentTree = flyAwayLocation;
                        DOTween.Kill(gameObject.transform);
                        gameObject.transform.DOMove(currentTree.transform.position, 5, true);
                        gameObject.transform.DOLookAt(currentTree.transform.position, 0.2f);
                    }
                }
            }
            
        }
        

        // Als de toucan wegvliegt, speel het geluid af en plaats de pilaar
        if (currentTree == flyAwayLocation && activated != true)
        {
            source.PlayOneShot(toucanSound2, 0.5f);

            pillarSpawner.SetActive(true);
            fakePillar.SetActive(false);

            activated = true;
        }
    }
}
