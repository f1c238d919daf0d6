/*
 * On start, swaps the clip on the GameManager object's shared AudioSource to this scene's ambience
 * and plays it, replacing whatever was playing there.
 */
using UnityEngine;

public class Ambience : MonoBehaviour
{
    [SerializeField] AudioClip clip;
    AudioSource source;
    GameObject managerObject;
    GameManagerWorld manager;
    [SerializeField] bool changeOnEnable;
    bool activated;

    void Start()
    {
        managerObject = GameObject.Find("GameManager");
        manager = managerObject.GetComponent<GameManagerWorld>();
        source = managerObject.GetComponent<AudioSource>();

        source.clip = clip;
        source.Play();
    }
}
