/*
 * Pops the balloon when an object whose parent is the tower enters its trigger. It plays the pop
 * on the tower's audio source, shows the hidden object if one is set, moves it and the particles
 * under parentObj, clears the manager's active object and hides the balloon.
 */
using UnityEngine;

public class PoppinBalloon : MonoBehaviour
{
    [SerializeField] private GameObject tower, poppingParticles;
    [SerializeField] private GameObject hiddenObject, parentObj;
    private AudioSource source;
    [SerializeField] private AudioClip balloonPop;
    GameManagerWorld manager;
    GameObject managerObject;
    // Start is called before the first frame update
    void Start()
    {
        // Start expects an object tagged GameManager that carries GameManagerWorld.
        managerObject = GameObject.FindGameObjectWithTag("GameManager");
        manager = managerObject.GetComponent<GameManagerWorld>();
        source = tower.GetComponent<AudioSource>();
    }

    void OnTriggerEnter(Collider col)
    {
        if(col.gameObject.transform.parent != null && col.gameObject.transform.parent.gameObject == tower)
        {
            source.PlayOneShot(balloonPop, 0.7f);
            if(hiddenObject != null)
            {
				hiddenObject.SetActive(true);
				hiddenObject.transform.parent = parentObj.transform;
			}
            
            poppingParticles.SetActive(true);
            poppingParticles.transform.parent = parentObj.transform;
            manager.ResetActiveObject();
            gameObject.SetActive(false);

        }
    }
}
