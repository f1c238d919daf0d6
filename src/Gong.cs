/*
 * Polls the ScaleObject size each physics step. When the size changes to one not yet handled, it
 * rings the gong, slides the block to that size's local Z value with a grinding sound, and swings
 * the gong. Setting one size flag clears the other two, so each change fires once; for example,
 * sizes 0, 1, 0 fire small, then medium, then small again.
 */
using UnityEngine;
using DG.Tweening;

public class Gong : MonoBehaviour
{
    [SerializeField] private GameObject block;
    [SerializeField] private ParticleSystem dust;
    [SerializeField] private AudioClip grindingNoise;
    [SerializeField] private AudioClip gongNoise;

    /// <summary>
    /// Local Z targets for the block at sizes 0, 1 and 2.
    /// </summary>
    [SerializeField] private float smallValue;
    [SerializeField] private float mediumValue;
    [SerializeField] private float bigValue;

    [SerializeField] private bool big;
    [SerializeField] private bool med;
    [SerializeField] private bool small;

    [SerializeField] private GameObject gong;

    private float gongTimer;

    private void FixedUpdate()
    {
        if (gongTimer >= 0f)
        {
            gongTimer -= Time.deltaTime;
        }

        //Thoe gong works once, so there are states (For the audio)
        //Small Gong
        if (gameObject.GetComponent<ScaleObject>().GetSize() == 0 && small == false)
        {
            //Play audio
            gameObject.GetComponent<AudioSource>().Stop();
            // Stop cuts the previous gong clip, so clips don't layer when the size changes
            // quickly.
            gameObject.GetComponent<AudioSource>().PlayOneShot(gongNoise, 0.2f);

            //Move the block (it will only be moved 1 time (Keep in mind))
            block.transform.DOLocalMoveZ(smallValue, 2f);
            // A size change within 2.1 s of the last swing still moves the block and plays its
            // sounds, but skips the swing.
            if (gongTimer <= 0f)
            {
                gong.transform.DOPunchRotation(new Vector3(5, 0, 0), 2f, 2, 1f);
                gongTimer = 2.1f;
            }
            block.GetComponent<AudioSource>().PlayOneShot(grindingNoise, 0.7f);
            small = true;
            med = false;
            big = false;
        }
        //Medium Gong
        else if (gameObject.GetComponent<ScaleObject>().GetSize() == 1 && med == false)
        {
            gameObject.GetComponent<AudioSource>().Stop();
            gameObject.GetComponent<AudioSource>().PlayOneShot(gongNoise, 0.4f);
            block.transform.DOLocalMoveZ(mediumValue, 2f);
            if (gongTimer <= 0f)
            {
                gong.transform.DOPunchRotation(new Vector3(5, 0, 0), 2f, 2, 1f);
                gongTimer = 2.1f;
            }
            block.GetComponent<AudioSource>().PlayOneShot(grindingNoise, 0.7f);

            small = false;
            med = true;
            big = false;
        }
        //Large Gong
        else if (gameObject.GetComponent<ScaleObject>().GetSize() == 2 && big == false)
        {
            gameObject.GetComponent<AudioSource>().Stop();
            gameObject.GetComponent<AudioSource>().PlayOneShot(gongNoise, 0.6f);
            block.transform.DOLocalMoveZ(bigValue, 2f);
            if (gongTimer <= 0f)
            {
                gong.transform.DOPunchRotation(new Vector3(5, 0, 0), 2f, 2, 1f);
                gongTimer = 2.1f;
            }
            block.GetComponent<AudioSource>().PlayOneShot(grindingNoise, 0.7f);

            small = false;
            med = false;
            big = true;
        }
    }
}
