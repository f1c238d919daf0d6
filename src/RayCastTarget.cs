/*
 * Holds only empty Start and Update methods, so it runs no logic.
 */
using UnityEngine;
using DG.Tweening;

public class RayCastTarget : MonoBehaviour
{
    void Start()
    {
        
    }

    void Update()
    {
        
    }
}
