/*
 * Returns to the menu through the SaveGame component on the assigned canvas.
 */
using UnityEngine;

public class BillboardEnd : MonoBehaviour
{
    [SerializeField] GameObject canvas;

    public void LoadEndLevel()
    {
        canvas.GetComponent<SaveGame>().ButtonBackToMenu();
    }

}
