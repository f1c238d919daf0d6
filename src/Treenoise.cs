/*
 * Holds an audio source, a ground-hit clip and a flag, with no behaviour.
 */
using UnityEngine;
using DG.Tweening;

public class Treenoise : MonoBehaviour
{
    [SerializeField]
    private AudioSource source;

    [SerializeField]
    private AudioClip hittingGround;    

    private bool hitGround;
}
