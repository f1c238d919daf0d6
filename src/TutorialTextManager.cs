/*
 * Shows tutorial lines one at a time. At Start it queues the lines of the first TextTrigger found
 * and types the first one. Each Space press plays the typing sound and types the next line, one
 * character per frame through a coroutine.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class TutorialTextManager : MonoBehaviour
{
    private Queue<string> sentences;

    [SerializeField]
    private Text tutorialText;

    private AudioSource source;

    [SerializeField]
    private AudioClip typingSound;

    void Start()
    {
        sentences = new Queue<string>();
        // sentences must exist before this call, which queues the lines and starts typing the
        // first one.
        StartTutorialText(FindObjectOfType<TextTrigger>().GetComponent<TextTrigger>().GetText());
        source = this.gameObject.GetComponent<AudioSource>();
        source.PlayOneShot(typingSound, 0.9f);
    }

    private void Update()
    {
        if (Input.GetKeyDown(KeyCode.Space))
        {
            source.PlayOneShot(typingSound, 0.9f);
            DisplayNextSentence();
        }
    }

    public void StartTutorialText(TutorialText text)
    {
        sentences.Clear();

        foreach (string sentence in text.introText)
        {
            sentences.Enqueue(sentence);
        }

        DisplayNextSentence();
    }

    public void DisplayNextSentence()
    {
        if (sentences.Count == 0)
        {
            return;
        }

        string sentence = sentences.Dequeue();
        // Stops the line still being typed so two coroutines never write to the text at once; the
        // interrupted line stays partial.
        StopAllCoroutines();
        StartCoroutine(TypeSentence(sentence));
    }

    IEnumerator TypeSentence(string sentence)
    {
        tutorialText.text = "";

        foreach (char letter in sentence.ToCharArray())
        {
            tutorialText.text += letter;
            yield return null;
        }
    }
}
