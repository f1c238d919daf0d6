/*
 * In Awake, reparents this object under the first object tagged ParentArea1; ParentObject can
 * repeat that later.
 */
using UnityEngine;

public class SetParentAtStart : MonoBehaviour
{
    public GameObject mainLand;

    private void Awake()
    {
        mainLand = GameObject.FindGameObjectWithTag("ParentArea1");
        ParentObject();
    }

    public void ParentObject()
    {
        this.transform.parent = mainLand.transform;
    }
}
