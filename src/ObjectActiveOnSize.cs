/*
 * On each physics step, reads this object's ScaleObject size and shows one of three object groups
 * while hiding the other two. Size 0 shows the small group, 1 the medium group and 2 the big
 * group. Null slots in the arrays are skipped.
 */
using UnityEngine;

public class ObjectActiveOnSize : MonoBehaviour
{
    [SerializeField]
    public GameObject[] smallObjects, mediumObjects, bigObjects;
    /// <summary>
    /// leaveSummer blocks the size-2 switch. At size 2 the groups then stay as the last size-0 or
    /// size-1 pass left them.
    /// </summary>
    [SerializeField]
    bool leaveSummer;

    void FixedUpdate()
    {
        // GetSize is fetched again for each check. Any size other than 0, 1 or 2 changes nothing.
        if (this.gameObject.GetComponent<ScaleObject>().GetSize() == 0)
        {
            foreach (GameObject obj in smallObjects)
            {
                if (obj != null) obj.SetActive(true);
            }
            foreach (GameObject obj in mediumObjects)
            {
                if (obj != null) obj.SetActive(false);
            }
            foreach (GameObject obj in bigObjects)
            {
                if (obj != null) obj.SetActive(false);
            }
        }

        if (this.gameObject.GetComponent<ScaleObject>().GetSize() == 1)
        {

            foreach (GameObject obj in smallObjects)
            {
                if (obj != null) obj.SetActive(false);
            }
            foreach (GameObject obj in mediumObjects)
            {
                if (obj != null) obj.SetActive(true);
            }
            foreach (GameObject obj in bigObjects)
            {
                if (obj != null) obj.SetActive(false);
            }
        }

        if (this.gameObject.GetComponent<ScaleObject>().GetSize() == 2 && !leaveSummer)
        {
            foreach (GameObject obj in smallObjects)
            {
                if (obj != null) obj.SetActive(false);
            }
            foreach (GameObject obj in mediumObjects)
            {
                if (obj != null) obj.SetActive(false);
            }
            foreach (GameObject obj in bigObjects)
            {
                if (obj != null) obj.SetActive(true);
            }
        }
    }
}
