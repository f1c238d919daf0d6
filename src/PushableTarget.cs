using UnityEngine;

/// <summary>
/// Lights up and advances the temple counter while a PushTreasure object is inside.
/// </summary>
public class PushableTarget : MonoBehaviour
{
    [SerializeField] string objectName;
	[SerializeField] GameObject templeTarget;
	[SerializeField] GameObject completeLight;
	[SerializeField] AudioClip clip;
	[SerializeField] AudioSource source;
	public bool activated;

	void OnTriggerStay(Collider col)
    {
		//if its the right object, activate the light and play a sound, iterate the temple target
        if(col.gameObject.tag == "PushTreasure" && !activated)
        {
            completeLight.SetActive(true);
			source.PlayOneShot(clip, 0.7f);
			templeTarget.GetComponent<TempleLevels>().TempleLevelPlus();
			activated = true;
		}
    }
}
