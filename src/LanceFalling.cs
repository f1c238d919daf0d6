/*
 * Sets the Animator's Fall flag once the castle piece, or any parent of it, is inactive.
 */
using UnityEngine;

public class LanceFalling : MonoBehaviour
{
    [SerializeField] GameObject castlePiece;

    private void Update() {
        if (castlePiece.activeInHierarchy == false ) {
            gameObject.GetComponent<Animator>().SetBool("Fall", true);
        }
    }

    


}
