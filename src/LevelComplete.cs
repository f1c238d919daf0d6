/*
 * Counts objectives reported through CompletePlus. Once the count equals neededToComplete, it
 * plays a completion sound and shows nextLevel with a punch-scale tween, and activated makes this
 * happen once.
 */
using UnityEngine;
using DG.Tweening;

public class LevelComplete : MonoBehaviour
{
    int completeCounter;
    [SerializeField] int neededToComplete;
    [SerializeField] GameObject nextLevel;
    [SerializeField] AudioClip completeSound;
    [SerializeField] AudioClip ObjectiveCompleteSound;
    AudioSource source;
    bool activated = false;

    // Start is called before the first frame update
    void Start()
    {
        source = this.gameObject.GetComponent<AudioSource>();
    }

    // Update is called once per frame
    void Update()
    {
        if(completeCounter == neededToComplete && activated == false)
        {
			source.PlayOneShot(completeSound, 0.7f);
			nextLevel.SetActive(true);
			nextLevel.transform.DOPunchScale(new Vector3(2f, 2f, 2f), 0.3f, 10, 1f);
			activated = true;
		}
    }

    /// <summary>
    /// Each call plays ObjectiveCompleteSound, so every objective is heard even before the level is
    /// complete.
    /// </summary>
    public void CompletePlus()
    {
		source.PlayOneShot(ObjectiveCompleteSound, 0.7f);
		completeCounter++;
    }
}
