/*
 * Turns this object about the world up axis. Holding the right mouse button drags it with
 * horizontal mouse movement unless the in-game menu is open, and the arrow keys latch a steady
 * turn of 20 degrees per second.
 */
using UnityEngine;

public class rotateWorld : MonoBehaviour
{
     private float rotSpeed = 200f;
    private bool rotateRight;
    private bool rotateLeft;
   
    private GameObject canvas;
    private void Start()
    {
        canvas = GameObject.FindGameObjectWithTag("Canvas");
    }

    void Update()
    {
        if (Input.GetMouseButton(1) && !canvas.GetComponent<SaveGame>().InGameMenuIsActive())
        
        {
            // Rotate takes degrees, so Deg2Rad only scales sensitivity: 200 × 0.01745 ≈ 3.49
            // degrees per unit of Mouse X, so an axis value of 2 turns about 7 degrees.
            var amountToRotate = Input.GetAxis("Mouse X") * rotSpeed * Mathf.Deg2Rad;
        
            transform.Rotate(Vector3.up, amountToRotate, Space.World);
            rotateLeft = false;
            rotateRight = false;
        }

        if(rotateRight){
            transform.Rotate(Vector3.up, -20 * Time.deltaTime, Space.World);
        }
        else if(rotateLeft){
             transform.Rotate(Vector3.up, 20 * Time.deltaTime, Space.World);
        }

        // Keys are read after the turn is applied, so a latched turn starts on the following
        // frame; a mouse drag clears it.
        if(Input.GetKeyDown(KeyCode.RightArrow)){
            rotateRight = true;
            rotateLeft = false;
        }
        else if(Input.GetKeyDown(KeyCode.LeftArrow)){
            rotateLeft = true;
            rotateRight = false;
        }
    }
}
