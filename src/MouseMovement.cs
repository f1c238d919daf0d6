/*
 * Each physics step, while thorn1 is size 0 and thorn2 is size 1 or less, runs the Move animation
 * and tweens toward movePos; otherwise it stops the animation and kills its tweens. activated lets
 * the squeak play once per stretch of movement.
 */
using UnityEngine;
using DG.Tweening;

public class MouseMovement : MonoBehaviour
{
    [SerializeField] private GameObject movePos;
    [SerializeField] private GameObject thorn1;
    [SerializeField] private GameObject thorn2;
    [SerializeField] private AudioClip squeek;

    private bool activated;
    private bool moving;

    //Move when conditions are right, stop calling the audio and reset when needed
    private void FixedUpdate()
    {
        if (thorn1.GetComponent<ScaleObject>().GetSize() == 0 && thorn2.GetComponent<ScaleObject>().GetSize() <= 1)
        {
            gameObject.GetComponent<Animator>().SetBool("Move", true);
            // A new 5 s tween toward the same target is started on each physics step while the
            // condition holds.
            gameObject.transform.DOMove(movePos.transform.position, 5f);
            moving = true;
        }
        else
        {
            gameObject.GetComponent<Animator>().SetBool("Move", false);
            gameObject.transform.DOKill(false);
            activated = false;
            moving = false;
        }

        if (moving == true && activated == false)
        {
            gameObject.GetComponent<AudioSource>().PlayOneShot(squeek, 0.7f);
            activated = true;
        }
    }
}
