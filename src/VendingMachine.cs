/*
 * Reacts to a collider named Coin entering the trigger while the windmill's ScaleObject is at size
 * 2. The coin's parent is shrunk and its collider disabled so it can't trigger again; the parent
 * is destroyed after 0.3 s, matching the shrink. A fresh coin spawns at the coin point for sizes
 * 0, 1 and 2. What else drops depends on the coin's size: 0 gives nothing more, 1 gives the pillar
 * once and swaps the sprite to the empty one, and 2 gives a can every time.
 */
using UnityEngine;
using DG.Tweening;

public class VendingMachine : MonoBehaviour
{
    [SerializeField] private GameObject pillar;
    [SerializeField] private GameObject bepsiCan;
    [SerializeField] private GameObject coinSpawnPoint;
    [SerializeField] private GameObject lootSpawnPoint;
    [SerializeField] private GameObject coin;
    [SerializeField] private GameObject windmill;

    bool activated;

    AudioSource source;
    [SerializeField] AudioClip coinHitSound;
    [SerializeField] AudioClip spawnSound;
    [SerializeField] GameObject sprite;
    [SerializeField] Sprite empty;

    void Start()
    {
        source = gameObject.GetComponent<AudioSource>();
    }

    private void OnTriggerEnter(Collider col)
    {
        // A windmill below size 2 gives coins no effect here.
        if (col.gameObject.name == "Coin" &&
            windmill.GetComponent<ScaleObject>().GetSize() == 2)
        {
            // The Coin collider sits on a child object; its parent holds the ScaleObject and is
            // the object that gets scaled and destroyed.
            if (col.gameObject.transform.parent.gameObject.GetComponent<ScaleObject>().GetSize() == 0)
            {
                col.gameObject.transform.parent.gameObject.transform.DOScale(new Vector3(0.1f, 0.1f, 0.1f), 0.3f);
                col.gameObject.GetComponent<Collider>().enabled = false;
                Destroy(col.gameObject.transform.parent.gameObject, 0.3f);
                GameObject g = Instantiate(coin, coinSpawnPoint.transform.position, coinSpawnPoint.transform.rotation);
                source.PlayOneShot(coinHitSound, 0.7f);
                source.PlayOneShot(spawnSound, 0.7f);
            }
            else if (col.gameObject.transform.parent.gameObject.GetComponent<ScaleObject>().GetSize() == 1)
            {
                col.gameObject.transform.parent.gameObject.transform.DOScale(new Vector3(0.1f, 0.1f, 0.1f), 0.3f);
                col.gameObject.GetComponent<Collider>().enabled = false;
                Destroy(col.gameObject.transform.parent.gameObject, 0.3f);
                source.PlayOneShot(coinHitSound, 0.7f);
                source.PlayOneShot(spawnSound, 0.7f);
                GameObject g = Instantiate(coin, coinSpawnPoint.transform.position, coinSpawnPoint.transform.rotation);
                // activated limits the pillar to the first size-1 coin; later size-1 coins only
                // give back a coin.
                if (!activated)
                {
                    Instantiate(pillar, lootSpawnPoint.transform.position, lootSpawnPoint.transform.rotation);
                    sprite.GetComponent<SpriteRenderer>().sprite = empty;
                    activated = true;
                }
            }
            else if (col.gameObject.transform.parent.gameObject.GetComponent<ScaleObject>().GetSize() == 2)
            {
                col.gameObject.transform.parent.gameObject.transform.DOScale(new Vector3(0.1f, 0.1f, 0.1f), 0.3f);
                col.gameObject.GetComponent<Collider>().enabled = false;
                Destroy(col.gameObject.transform.parent.gameObject, 0.3f);
                GameObject g = Instantiate(coin, coinSpawnPoint.transform.position, coinSpawnPoint.transform.rotation);
                // The can takes its prefab's own rotation, not the spawn point's.
                GameObject j = Instantiate(bepsiCan, lootSpawnPoint.transform.position, bepsiCan.gameObject.transform.rotation);
                source.PlayOneShot(coinHitSound, 0.7f);
                source.PlayOneShot(spawnSound, 0.7f);
            }
        }
    }
}
