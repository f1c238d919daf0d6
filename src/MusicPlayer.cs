using UnityEngine;

/// <summary>
/// On the object tagged "MusicPlayer": plays its tracks unless the music is off; NextTrack moves on
/// and comes round to the first track after the last.
/// </summary>
public class MusicPlayer : MonoBehaviour
{
    [SerializeField] private AudioClip[] tracks;
    private int currentTrack;
    private AudioSource source;

    // Start is called before the first frame update
    void Start()
    {
        source = gameObject.GetComponent<AudioSource>();
        GameManagerWorld manager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManagerWorld>();

        if (!manager.GetMusicOff())
        {
            source.clip = tracks[currentTrack];
            source.Play();
        }
    }

    public void NextTrack()
    {
        currentTrack = (currentTrack + 1) % tracks.Length;
        source.clip = tracks[currentTrack];
        source.Play();
    }
}
