using UnityEngine;
using DG.Tweening;

/// <summary>
/// Moves the submarine to one of three heights set by the moon's size, and dives at the largest.
/// </summary>
public class MoveSubmarineUp : MonoBehaviour
{
	private GameManagerWorld manager;
	private GameObject managerObject;
	private Vector2 hotSpot = Vector2.zero;
	private CursorMode cursorMode = CursorMode.Auto;
    [SerializeField] GameObject moon;
    [SerializeField] AudioClip splash;
    [SerializeField] GameObject panel;

    [SerializeField] GameObject smallPos;
	[SerializeField] GameObject medPos;
	[SerializeField] GameObject bigPos;
	[SerializeField] GameObject underwater;
	[SerializeField] GameObject abovewater;

	// Start is called before the first frame update
	void Start()
    {
		managerObject = GameObject.FindGameObjectWithTag("GameManager");
		manager = managerObject.GetComponent<GameManagerWorld>();
    }

    // Update is called once per frame
    void Update()
    {
		// Dependant on the size, the submarine will animate to a position closer
		// or further from the ground, as planned.
        if(moon.GetComponent<ScaleObject>().GetSize() == 0)
		{
			// A new 0.4 second tween is started every frame; each aims at the same marker, so the
			// motion settles there.
			transform.DOMove(smallPos.transform.position, 0.4f);
        }
		else if (moon.GetComponent<ScaleObject>().GetSize() == 1)
		{
			transform.DOMove(medPos.transform.position, 0.4f);
		}
		else if (moon.GetComponent<ScaleObject>().GetSize() == 2)
		{
			transform.DOMove(bigPos.transform.position, 0.4f);
		}
    }

	// If at the right size, swap out the above the water submarine
	// for the underwater submarine.
	private void OnTriggerEnter(Collider col)
	{
        // Reaching the bigPos marker starts the dive; the moon is locked so its size cannot pull
        // the submarine back up.
        if (col.gameObject == bigPos)
        {
            moon.GetComponent<ScaleObject>().cantScaleSet();
			this.gameObject.GetComponent<Animator>().enabled = true;
			this.gameObject.GetComponent<Animator>().SetBool("Diving", true);
        }
    }

	/// <summary>
	/// Called at the end of the dive, where it swaps the above-water model for the underwater one
	/// and clears any held object and custom cursor.
	/// </summary>
	public void DeepEnough()
    {
        underwater.SetActive(true);
		abovewater.SetActive(false);
        //set cursor back to default
		Cursor.SetCursor(null, hotSpot, cursorMode);
		Cursor.visible = true;
		manager.ResetActiveObject();
		manager.NoObjectPickedUp();

    }

	public void PlaySpalsh()
    {
		panel.GetComponent<AudioSource>().PlayOneShot(splash, 0.7f);
		panel.GetComponent<Animator>().SetBool("Active", true);
    }
}
