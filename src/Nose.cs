using DG.Tweening;
using UnityEngine;

/// <summary>
/// Sphinx nose that gets loose when it and its scaffolding are small, then falls if the scaffolding
/// is shrunk to 0 while the nose is grown to 2.
/// </summary>
public class Nose : MonoBehaviour
{
    [SerializeField]
    private GameObject scaffolding;
    [SerializeField]
    private GameObject hiddenObject;
    [SerializeField]
    private GameObject brokenNose;

    /// <summary>
    /// Named lose; true while the nose is loose.
    /// </summary>
    bool lose;
    bool falling;
    bool error;

    //Audio
    private AudioSource source;
    [SerializeField]
    private AudioClip errorSound;

    private void Start()
    {
        //Find the audio source
        source = gameObject.GetComponent<AudioSource>();
    }

    // Update is called once per frame
    void Update()
    {
        //When the scaffolding is put to size 2 the Sphinx nose will get out ones
        if(scaffolding.GetComponent<ScaleObject>().GetSize() == 2 && lose && !falling)
        {
            // Growing the scaffolding back to 2 while loose pushes the nose back down and plays
            // the error sound.
            gameObject.GetComponent<ScaleObject>().DoScaleSmall();
            source.PlayOneShot(errorSound, 0.7f);
            lose = false;           
        }
        //When the scaffolding and the nose are put to size 1 or smaller the nose gets loose
        if (scaffolding.GetComponent<ScaleObject>().GetSize() <= 1 && gameObject.GetComponent<ScaleObject>().GetSize() <= 1 && !falling && !lose)
        {
            // A small wobble marks that the nose came loose.
            gameObject.transform.DOPunchRotation(new Vector3(10, 0, 0), 0.5f);
            lose = true;
        }

        //Set the Sphinx nose to drop
        if (scaffolding.GetComponent<ScaleObject>().GetSize() == 0 && gameObject.GetComponent<ScaleObject>().GetSize() == 2 && !falling && lose)
        {
            //Release the rigid body to let the nose fall 
            gameObject.GetComponent<Rigidbody>().isKinematic = false;
            // Releases the nose to physics; scaling and selecting are turned off so its size stays
            // at 2 as it falls.
            gameObject.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
            gameObject.GetComponent<ScaleObject>().cantScaleSet();
            gameObject.GetComponent<ScaleObject>().CantSelectSet();

            //Add force to pull the nose on the ground 
            gameObject.GetComponent<Rigidbody>().AddForce(new Vector3(5000, 0, 0));
            
            falling = true;
        }
        // While fixed, the nose is shrunk again whenever it starts scaling, and DOKill stops the
        // wobble first.
        if (!lose && gameObject.GetComponent<ScaleObject>().isScaling())
        {
            gameObject.transform.DOKill();
            gameObject.GetComponent<ScaleObject>().DoScaleSmall();
        }
    }

    //If the nose touches the ground the nose certain meshes will be replaced for textured models
    private void OnCollisionEnter(Collision col)
    {
        // Layer 9 counts as the ground, as in GolfBall.
        if (col.gameObject.layer == 9)
        {
            brokenNose.SetActive(true);
            brokenNose.transform.parent = null;
            hiddenObject.SetActive(true);
            hiddenObject.transform.parent = null;
            gameObject.SetActive(false);
        }
    }
}
