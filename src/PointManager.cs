/*
 * Returns its inspector-assigned points array itself, not a copy.
 */
using UnityEngine;

public class PointManager : MonoBehaviour
{
    [SerializeField] GameObject[] points;

    public GameObject[] GetPoints() {
        return points;
    }
}
