/*
 * Swaps the button image to the play sprite on the first frame the button is interactable, and
 * never swaps it back.
 */
using UnityEngine;
using UnityEngine.UI;

public class ChangeSecretButton : MonoBehaviour
{
    bool changed;
    [SerializeField] Sprite playSprite;

    void Update()
    {
        if(gameObject.GetComponent<Button>().interactable == true && changed == false)
        {
            gameObject.GetComponent<Image>().sprite = playSprite;
            changed = true;
        }
    }
}
