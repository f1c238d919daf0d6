using UnityEngine;

/// <summary>
/// Marks an objective done the first time this object reaches requiredSize.
/// </summary>
public class ObjectiveOnSize : MonoBehaviour
{
	GameObject canvas;
	[SerializeField] int requiredSize;
	[SerializeField] GameObject objectivetext;
	bool activated = false;

	// Start is called before the first frame update
	void Start()
	{
		canvas = GameObject.Find("Canvas");
	}

	//on correct size, call level complete script while iterate complete counter, deactivate objective text. 
	void Update()
	{
		// Counts only once, even if the object later changes size.
		if (this.gameObject.GetComponent<ScaleObject>().GetSize() == requiredSize && activated == false)
		{
			canvas.GetComponent<LevelComplete>().CompletePlus();
			objectivetext.SetActive(false);
			activated = true;
		}
	}
}
