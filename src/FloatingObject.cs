/*
 * Spawns this object and sends it to finalPos once the waterwheel has been at size 2 for
 * timerValue seconds. FixedUpdate starts the delay on the first size-2 step. When the delay runs
 * out, it grows the object, shows the canoe and plays a sound, once, then keeps tweening toward
 * finalPos. Dropping the wheel to size 1 or below kills the movement, and before the spawn it also
 * cancels the delay.
 */
using DG.Tweening;
using UnityEngine;

public class FloatingObject : MonoBehaviour
{
    [SerializeField] private GameObject waterwheel;
    [SerializeField] private GameObject finalPos;
    [SerializeField] private float resizeSize, timerValue;
    [SerializeField] private GameObject canoeObj1;
    [SerializeField] private AudioClip spawnSound;
    [SerializeField] private AudioSource source;
    private float timer;
    private bool resized;
    private bool active;


    private void FixedUpdate()
    {
        if(timer >= 0f)
        {
            timer -= Time.deltaTime; 
        }

        if (waterwheel.GetComponent<ScaleObject>().GetSize() == 2 && !active)
        {
            timer = timerValue;
            active = true;
        }

        if (waterwheel.GetComponent<ScaleObject>().GetSize() == 2 && timer <= 0f && active)
        {
            if (resized == false)
            {
                if(canoeObj1 != null)
                {
                    canoeObj1.SetActive(true);
                }
                source.PlayOneShot(spawnSound, 0.7f);
                gameObject.transform.DOScale(new Vector3(resizeSize, resizeSize, resizeSize), 0.3f).SetEase(Ease.OutBack);
                resized = true;
            }
            gameObject.transform.DOMove(finalPos.transform.position, 5f);
        }
        else if (waterwheel.GetComponent<ScaleObject>().GetSize() <= 1)
        {
            gameObject.transform.DOKill();
            if (resized == false)
            {
                active = false;
            }
        }
        // Runs every step, even after the DOKill above, so the object's height keeps easing toward
        // finalPos's Y.
        gameObject.transform.DOMoveY(finalPos.transform.position.y, 0.2f);

    }
}
