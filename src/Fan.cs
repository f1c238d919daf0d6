/*
 * Counts completions reported through addCounter; when the count is exactly 2 it starts the
 * snow-clearing sequence once, then shakes the fan blades until the 14-second timer runs out.
 */
using DG.Tweening;
using UnityEngine;

public class Fan : MonoBehaviour
{
   [SerializeField] private GameObject snowheap;
   [SerializeField] private GameObject fan;

   [SerializeField] private ParticleSystem snowFlying;
   
   int completeCounter;
   
   bool activated;

   AudioSource source;
   [SerializeField] private AudioClip fanSound;

   float timer;

   // Start is called before the first frame update
   void Start()
   {
      source = gameObject.GetComponent<AudioSource>();
   }

   // Update is called once per frame
   void Update()
   {
      if (timer >= 0)
      {
         timer -= Time.deltaTime;
      }
      
      // Exact equality means this block runs only while the count is 2.
      if (completeCounter == 2)
      {
         // A punch tween is started every frame while the timer is positive, which keeps the
         // blades visibly rattling.
         if (timer > 0)
         {
            fan.transform.DOPunchRotation(new Vector3(0, 0, 30), .3f, 10, 1);
         }
         
         
         if (!activated)
         {
            timer = 14;

            snowheap.transform.DOScale(new Vector3(.001f, .001f, .001f), 10);
            source.PlayOneShot(fanSound, .4f);
            snowFlying.Play();
            
            activated = true;
         }
      }
   }

   public void addCounter()
   {
      completeCounter++;
   }
}
