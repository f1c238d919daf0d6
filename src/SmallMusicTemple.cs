/*
 * Holds a counter that note blocks and slots raise with AddCounter and read with GetCounter. When
 * the counter equals exactly 5, the temple top rises to local Y 3 with a sound; if the counter
 * later moves off 5, the top drops back to -0.5. MinCounter resets the counter to 0.
 */
using UnityEngine;
using DG.Tweening;

public class SmallMusicTemple : MonoBehaviour
{
    public int completeCounter;
    [SerializeField] GameObject templeTop;
    [SerializeField] AudioClip correctSound;
    [SerializeField] AudioClip closeTrapdoorSound;

    /// <summary>
    /// actived makes the rise and the sound happen once per time the counter arrives at 5.
    /// </summary>
    private bool actived;
    private void Update()
    {
        if (completeCounter == 5 && actived == false)
        {
            templeTop.gameObject.transform.DOLocalMoveY(3, 1);
            gameObject.GetComponent<AudioSource>().PlayOneShot(correctSound, 0.7f);

            actived = true;
        }
        else if (completeCounter != 5 && actived == true)
        {
            templeTop.gameObject.transform.DOLocalMoveY(-0.5f, 1);
            actived = false;
        }
    }

    public void AddCounter()
    {
        completeCounter++;
    }

    public void MinCounter()
    {
        completeCounter = 0;
    }

    public int GetCounter()
    {
        return completeCounter;
    }
}
