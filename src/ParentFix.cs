/*
 * Puts this object under the object tagged Objects the first time it is found with no parent. The
 * flag then leaves any later unparenting alone.
 */
using UnityEngine;

public class ParentFix : MonoBehaviour
{
    bool activated;
    // Update is called once per frame
    void Update()
    {
        if (this.gameObject.transform.parent == null && !activated)
        {
            this.gameObject.transform.parent = GameObject.FindGameObjectWithTag("Objects").transform;
            activated = true;
        }
    }
}
