/*
 * Marks a task entry done once: after completeThisTask sets a flag, the next Update swaps this
 * object's Image sprite, plays the completion clip through the task-list button's AudioSource and
 * bumps the next-level task counter.
 */
using UnityEngine;
using UnityEngine.UI;

public class CompleteTask : MonoBehaviour
{
    [SerializeField]
    private Sprite completeImage;

    [SerializeField]
    private GameObject taskListButton;

    private AudioSource source;

    [SerializeField]
    private AudioClip completeSound;

    [SerializeField]
    private GameObject nextLevel;

    private bool complete;
    private bool activated;

    // Start is called before the first frame update
    void Start()
    {
        source = taskListButton.GetComponent<AudioSource>();
    }

    // Update is called once per frame
    void Update()
    {
        // activated latches, so the sprite swap, sound and counter increment happen only on the
        // first frame after completion.
        if (complete && !activated)
        {
            this.gameObject.GetComponent<Image>().sprite = completeImage;
            source.PlayOneShot(completeSound, 0.7f);
            nextLevel.GetComponent<NextLevelButton>().TaskCounterPlus();
            activated = true;
        }
    }

    public void completeThisTask()
    {
        complete = true;
    }
}
