/*
 * An empty component with no fields or behaviour; it only imports the Trail, Unity and DOTween
 * namespaces.
 */
using Trail;
using UnityEngine;
using DG.Tweening;

public class TrailPayment : MonoBehaviour
{

}
