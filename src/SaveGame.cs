/*
 * Runs the menus and scene changes around a level. It finds the tagged GameManager object and
 * copies its saved settings (hints, music, scroll speed, level select access) onto UI buttons, and
 * it toggles an in-game menu with Escape. The public Button* methods only fade the manager's
 * music, set one animator bool and play a click. The actual scene loads are separate methods such
 * as NextLevel, BackToMenu and ResetScene, which this class never calls itself. In full builds,
 * progress is written through the manager and flushed with PlayerPrefs.Save before a scene load.
 */
using DG.Tweening;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Steamworks;

/// <summary>
/// There is one instance per scene; isMainMenu marks scenes that have no hint, music or in-game
/// menu controls, and Start and the Escape handling skip those parts there.
/// </summary>
public class SaveGame : MonoBehaviour
{
    private GameManagerWorld manager;
    private GameObject managerObject;
    /// <summary>
    /// This value is handed to the manager as the completed level counter, or the golf counter,
    /// when NextLevel saves progress.
    /// </summary>
    [SerializeField] private int levelNumber;
    [SerializeField] private GameObject pippin;
    /// <summary>
    /// If the manager's tortoise list already contains this number, Start hides the Pippin object
    /// and its icon, except in demo builds.
    /// </summary>
    [SerializeField] private int pippinNumber;
    /// <summary>
    /// NextLevel loads this scene in demo builds instead of levelThatIsSelected.
    /// </summary>
    [SerializeField] private string demoLevelName;

    [Header("UI")]
    [SerializeField] private GameObject victoryScreen;
    [SerializeField] private GameObject inGameMenu;
    [SerializeField] private GameObject inGameMenuCamera;
    [SerializeField] private AudioClip clickSound;
    private GameObject musicPlayer;
    [SerializeField] private Sprite musicOn;
    [SerializeField] private Sprite musicOff;
    [SerializeField] private Button musicButton;
    [SerializeField] private Sprite hintsOff;
    [SerializeField] private Sprite hintsOn;
    [SerializeField] private Button hintsButton;
    [SerializeField] private GameObject hints1;
    [SerializeField] private GameObject hints2;
    [SerializeField] private GameObject hints3;
    [SerializeField] private GameObject pippinHint;
    [SerializeField] private Button levelSelectButton;
    [SerializeField] private GameObject levelSelectButtonCol;
    [SerializeField] private GameObject homeButton;
    [SerializeField] private GameObject pippinIcon;
    [SerializeField] private GameObject deleteSaveButton;
    [SerializeField] private GameObject slowSpeedButton;
    [SerializeField] private GameObject normalSpeedButton;

    [SerializeField] private GameObject yes;
    [SerializeField] private GameObject no;
    private bool controlsActive = true;

    private bool taskListActive = false;

    private Animator anim;
    private AudioSource source;

    [Header("Buttons")]
    private bool newGame = false;
    private bool loadGame = false;
    private bool SecretLevel = false;
    private bool nextLevel = false;
    private bool mainMenu = false;
    [SerializeField] private bool isMainMenu;
    private bool inGameMenuActive = false;

    public GameObject selectedButton;

    private Vector2 hotSpot = Vector2.zero;
    /// <summary>
    /// ButtonNextLevel sets this, and nothing in this class clears it; other scripts read it
    /// through GetLaunchingLevel.
    /// </summary>
    private bool LaunchingLevel = false;
    /// <summary>
    /// When true, NextLevel goes to the "End of Game" scene whatever level is selected.
    /// </summary>
    [SerializeField] private bool LastLevel = false;
    [SerializeField] private bool optionsMenu = false;

    private CursorMode cursorMode = CursorMode.Auto;

    private int currentLvl;

    private int currentQuality;

    private Scene currentScene;

    private string sceneName;

    /// <summary>
    /// NextLevel loads this scene in full builds; it stays "LevelSelect" until SetSelectedLevel
    /// copies a name from the selected PlayLevel button.
    /// </summary>
    public string levelThatIsSelected = "LevelSelect";

    [SerializeField] private bool secretLevelStarter;
    [SerializeField] private bool isGolfLevel;

    bool introTextStart;

    /// <summary>
    /// This flag makes Update sync the scroll speed buttons to the manager only once, on the first
    /// frame the stored value is 0 or 1.
    /// </summary>
    private bool settingsDone;

    /// <summary>
    /// This flag lets Update hide the in-game menu and its camera exactly once, on its first frame.
    /// </summary>
    private bool cameraDeactivate;

    void Start()
    {
        // Grab gameManager script from GameManager gameObject in scene
        managerObject = GameObject.FindGameObjectWithTag("GameManager");
        // A GameManager-tagged object carrying GameManagerWorld must exist in every scene that
        // uses this script, because almost every later call goes through manager.
        manager = managerObject.GetComponent<GameManagerWorld>();
        // 0.2 is the same level StartLevel fades back to after a Button* method has faded the
        // music to 0.
        manager.GetComponent<AudioSource>().volume = 0.2f;
        musicPlayer = GameObject.FindGameObjectWithTag("MusicPlayer");

        if (inGameMenuCamera == null)
        {
            // The serialized reference is optional; without it, the camera is looked up by object
            // name.
            inGameMenuCamera = GameObject.Find("InGameMenuCamera");
        }

        // Grab audio source component
        anim = gameObject.GetComponent<Animator>();
        source = gameObject.GetComponent<AudioSource>();
        currentScene = SceneManager.GetActiveScene();
        sceneName = currentScene.name;

        // Set up cursor
        Cursor.SetCursor(manager.GetCursorTexture(), hotSpot, cursorMode);
        Cursor.visible = true;

        // Resets markers and tags
        manager.ResetActiveObject();
        manager.ResetComplete();
        manager.NoObjectPickedUp();
        // This replaces any inspector value with a scene search by name.
        pippinIcon = GameObject.Find("PippinIcon");

        if (manager.GetTortoises().Contains(pippinNumber) && !(manager.GetIsDemoBuild()))
        {
            pippin.SetActive(false);
            pippinIcon.SetActive(false);
        }

        // Hints are switched by enabling or disabling the Image and RawImage components rather
        // than the objects, because ButtonDisplayHints compares exactly those enabled flags with
        // the manager's hints setting.
        if (manager.GetHintsOff() == true && !(isMainMenu))
        {
            hints1.GetComponent<Image>().enabled = false;
            hints2.GetComponent<Image>().enabled = false;
            hints3.GetComponent<Image>().enabled = false;
            pippinHint.GetComponent<RawImage>().enabled = false;
            hintsButton.GetComponent<Image>().sprite = hintsOff;
        }
        else if (!(isMainMenu))
        {
            hints1.GetComponent<Image>().enabled = true;
            hints2.GetComponent<Image>().enabled = true;
            hints3.GetComponent<Image>().enabled = true;
            pippinHint.GetComponent<RawImage>().enabled = true;
            hintsButton.GetComponent<Image>().sprite = hintsOn;
        }

        // Only the button sprite is set here; playback itself is not started or stopped.
        if (manager.GetMusicOff() == true && !(isMainMenu))
        {
            musicButton.GetComponent<Image>().sprite = musicOff;
        }
        else if (!(isMainMenu))
        {
            musicButton.GetComponent<Image>().sprite = musicOn;
        }

        // Level select becomes clickable only once at least one level is completed (counter 1 or
        // more), never in demo builds, and only in scenes that have the button.
        if (manager.GetCompletedLevelCounter() >= 1 && levelSelectButton != null && !(manager.GetIsDemoBuild()))
        {
            levelSelectButton.interactable = true;
            levelSelectButtonCol.GetComponent<ResizeButton>().SetActive();
        }

        // The in-game menu always starts hidden, together with the camera that renders it.
        inGameMenu.SetActive(false);
        inGameMenuCamera.SetActive(false);
    }

    void Update()
    {
        // A value of 1 means slow scrolling, as SlowSpeed writes, and 0 means normal. The button
        // for the current mode is disabled so only the other can be pressed. Any other value
        // leaves settingsDone false, so the check repeats on the next frame.
        if (manager.GetScrollSpeedValue() == 1 && optionsMenu && !settingsDone)
        {
            slowSpeedButton.GetComponent<Button>().interactable = false;
            normalSpeedButton.GetComponent<Button>().interactable = true;
            settingsDone = true;
        }
        else if (manager.GetScrollSpeedValue() == 0 && optionsMenu && !settingsDone)
        {
            slowSpeedButton.GetComponent<Button>().interactable = true;
            normalSpeedButton.GetComponent<Button>().interactable = false;
            settingsDone = true;
        }

        // This repeats the hiding from Start once, on this object's first Update.
        if (!cameraDeactivate)
        {
            inGameMenu.SetActive(false);
            inGameMenuCamera.SetActive(false);
            cameraDeactivate = true;
        }

        //Reset Level
        if (Input.GetKeyDown(KeyCode.R))
        {
            inGameMenu.SetActive(false);
            inGameMenuCamera.SetActive(false);
            ButtonReset();
        }

        //InGameMenu
        if (Input.GetKeyDown(KeyCode.Escape) && !isMainMenu && !inGameMenuActive)
        {
            inGameMenu.SetActive(true);
            inGameMenuCamera.SetActive(true);
            inGameMenu.transform.DOScale(new Vector3(1, 1, 1), 0.1f).SetEase(Ease.OutBack);
            source.PlayOneShot(clickSound, 0.7f);
            inGameMenuActive = true;
        }
        else if (Input.GetKeyDown(KeyCode.Escape) && !isMainMenu && inGameMenuActive)
        {
            inGameMenu.transform.localScale = new Vector3(0.05f, 0.05f, 0.05f);
            inGameMenu.SetActive(false);
            inGameMenuCamera.SetActive(false);
            source.PlayOneShot(clickSound, 0.7f);
            inGameMenuActive = false;
        }

        // Victory screen visualisation
        if (manager.IsDevLvlComplete() == true)
        {
            victoryScreen.SetActive(true);
        }
        else
        {
            victoryScreen.SetActive(false);
        }
    }

    /// <summary>
    /// This is the same open and close toggle as Escape, for an on-screen button, but without the
    /// isMainMenu guard.
    /// </summary>
    public void ButtonOptions()
    {
        if (!inGameMenuActive)
        {
            inGameMenu.SetActive(true);
            inGameMenuCamera.SetActive(true);
            inGameMenu.transform.DOScale(new Vector3(1, 1, 1), 0.1f).SetEase(Ease.OutBack);
            source.PlayOneShot(clickSound, 0.7f);
            inGameMenuActive = true;
        }
        else if (inGameMenuActive)
        {
            inGameMenu.transform.localScale = new Vector3(0.05f, 0.05f, 0.05f);
            inGameMenu.SetActive(false);
            inGameMenuCamera.SetActive(false);
            source.PlayOneShot(clickSound, 0.7f);
            inGameMenuActive = false;
        }
    }

    // Main menu buttons
    public void ButtonStartNewGame()
    {
        // Each Button* method fades the GameManager's AudioSource to silence over one second, sets
        // one animator bool and plays the click. The matching scene load, StartNewGame here, is a
        // separate public method.
        managerObject.GetComponent<AudioSource>().DOFade(0f, 1f);
        anim.SetBool("NewGame", true);
        source.PlayOneShot(clickSound, 0.7f);
    }

    public void ButtonLevelSelect()
    {
        managerObject.GetComponent<AudioSource>().DOFade(0f, 1f);
        anim.SetBool("LevelSelect", true);
        source.PlayOneShot(clickSound, 0.7f);
    }

    public void ButtonStartSecretLevel()
    {
        managerObject.GetComponent<AudioSource>().DOFade(0f, 1f);
        anim.SetBool("SecretLevel", true);
        source.PlayOneShot(clickSound, 0.7f);
    }

    public void ButtonNextLevel()
    {
        managerObject.GetComponent<AudioSource>().DOFade(0f, 1f);
        // LaunchingLevel is set before the animation starts, so readers of GetLaunchingLevel see
        // it from this frame on.
        LaunchingLevel = true;
        anim.SetBool("NextLevel", true);
        source.PlayOneShot(clickSound, 0.7f);
    }

    public void ButtonBackToMenu()
    {
        managerObject.GetComponent<AudioSource>().DOFade(0f, 1f);
        anim.SetBool("MainMenu", true);
        source.PlayOneShot(clickSound, 0.7f);
    }

    public void ButtonToOptions()
    {
        managerObject.GetComponent<AudioSource>().DOFade(0f, 1f);
        anim.SetBool("Options", true);
        source.PlayOneShot(clickSound, 0.7f);
    }

    public void ButtonLoadGame()
    {
        managerObject.GetComponent<AudioSource>().DOFade(0f, 1f);
        anim.SetBool("LoadGame", true);
        source.PlayOneShot(clickSound, 0.7f);
    }

    public void ButtonReset()
    {
        managerObject.GetComponent<AudioSource>().DOFade(0f, 1f);
        // This only starts the Reset animation; ResetScene performs the reload.
        anim.SetBool("Reset", true);
        source.PlayOneShot(clickSound, 0.7f);
    }

    public void ButtonMuteMusic()
    {
        // Turning music off stops the music player's AudioSource outright. Turning it back on only
        // clears the flag and swaps the sprite, without restarting playback here.
        if (!manager.GetMusicOff())
        {
            musicPlayer.GetComponent<AudioSource>().Stop();
            manager.SetMusicOff(true);
            musicButton.GetComponent<Image>().sprite = musicOff;
            source.PlayOneShot(clickSound, 0.7f);

        }
        else if (manager.GetMusicOff())
        {
            manager.SetMusicOff(false);
            musicButton.GetComponent<Image>().sprite = musicOn;
            source.PlayOneShot(clickSound, 0.7f);
        }
    }

    public void ButtonDisplayHints()
    {
        // The toggle only acts when all four hint images and the manager flag agree. In a mixed
        // state, for example one image disabled while the flag is off, neither branch runs and the
        // click does nothing.
        if (hints1.GetComponent<Image>().enabled && hints2.GetComponent<Image>().enabled && hints3.GetComponent<Image>().enabled && pippinHint.GetComponent<RawImage>().enabled && !manager.GetHintsOff())
        {
            hints1.GetComponent<Image>().enabled = false;
            hints2.GetComponent<Image>().enabled = false;
            hints3.GetComponent<Image>().enabled = false;
            pippinHint.GetComponent<RawImage>().enabled = false;
            manager.SetHintsOff(true);
            hintsButton.GetComponent<Image>().sprite = hintsOff;
            source.PlayOneShot(clickSound, 0.7f);
        }
        else if (!hints1.GetComponent<Image>().enabled && !hints2.GetComponent<Image>().enabled && !hints3.GetComponent<Image>().enabled && !pippinHint.GetComponent<RawImage>().enabled && manager.GetHintsOff())
        {
            hints1.GetComponent<Image>().enabled = true;
            hints2.GetComponent<Image>().enabled = true;
            hints3.GetComponent<Image>().enabled = true;
            pippinHint.GetComponent<RawImage>().enabled = true;
            manager.SetHintsOff(false);
            hintsButton.GetComponent<Image>().sprite = hintsOn;
            source.PlayOneShot(clickSound, 0.7f);
        }
    }

    public void ButtonNextTrack()
    {
        // Track selection is left to the MusicPlayer component on the tagged music player object.
        musicPlayer.GetComponent<MusicPlayer>().NextTrack();
        source.PlayOneShot(clickSound, 0.7f);
    }

    public void ResetScene()
    {
        // This reloads the active scene by name, so the level restarts from its scene file; the
        // manager's completion flag is cleared first.
        manager.GetComponent<GameManagerWorld>().ResetComplete();
        introTextStart = false;
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }

    public void StartNewGame()
    {
        manager.ResetComplete();
        // A new game always begins in the "Tutorial" scene.
        SceneManager.LoadScene("Tutorial");
    }

    public void LoadLevelSelect()
    {
        manager.ResetComplete();
        SceneManager.LoadScene("LevelSelect");
    }

    public void StartSecretLevel()
    {
        manager.ResetComplete();
        // This records secret number 3 and turns secret levels on before leaving. Full builds
        // return to LevelSelect, while demo builds go straight to "Secret1".
        manager.AddSecret(3);
        manager.SetSecretLevels(true);
        if (!(manager.GetIsDemoBuild()))
        {
            SceneManager.LoadScene("LevelSelect");
        }
        else if (manager.GetIsDemoBuild())
        {
            SceneManager.LoadScene("Secret1");
        }
    }

    public void NextLevel()
    {
        // Both completion flags are cleared first. In full builds levelNumber is then stored as
        // the regular or golf counter and written to disk with PlayerPrefs.Save; for example,
        // levelNumber 4 on a regular level becomes SetCompletedLevelCounter(4). Demo builds save
        // nothing.
        manager.ResetComplete();
        manager.resetDevComplete();
        if (!(manager.GetIsDemoBuild()))
        {
            if (!isGolfLevel)
            {
                manager.SetCompletedLevelCounter(levelNumber);
                manager.SaveCompleteLevelCounter();
                PlayerPrefs.Save();
            }
            else if (isGolfLevel)
            {
                manager.SetCompletedGolfCounter(levelNumber);
                manager.SaveCompleteLevelCounter();
                manager.SetGolfLevels(true);
                PlayerPrefs.Save();
            }
        }

        // LastLevel overrides everything. Otherwise full builds load levelThatIsSelected and demo
        // builds load demoLevelName.
        if (!LastLevel)
        {
            if (!(manager.GetIsDemoBuild()))
            {
                SceneManager.LoadScene(levelThatIsSelected);
            }
            else if (manager.GetIsDemoBuild())
            {
                SceneManager.LoadScene(demoLevelName);
            }
        }
        else if (LastLevel)
        {
            SceneManager.LoadScene("End of Game");
        }
    }

    public void BackToMenu()
    {
        manager.ResetComplete();
        manager.resetDevComplete();
        // Returning to the menu saves the level counter in full builds but does not change it.
        if (!(manager.GetIsDemoBuild()))
        {
            manager.SaveCompleteLevelCounter();
            PlayerPrefs.Save();
        }
        SceneManager.LoadScene("Main Menu");
    }

    public void ToOptions()
    {
        manager.ResetComplete();
        SceneManager.LoadScene("Options");
    }

    public void LoadLevel()
    {
        // This only clears the completion flag and does not load a scene.
        manager.ResetComplete();
    }

    public void StartLevel()
    {
        // This restores the music to the 0.2 volume set in Start, over one second.
        managerObject.GetComponent<AudioSource>().DOFade(0.2f, 1f);
    }

    public void ExitGame()
    {
        source.PlayOneShot(clickSound, 0.7f);
        // Application.Quit has no effect when running inside the editor.
        Application.Quit();
    }

    public bool isSecretLevelStarter()
    {
        return secretLevelStarter;
    }

    public bool InGameMenuIsActive()
    {
        return inGameMenuActive;
    }

    public bool GetIntroTextStart()
    {
        return introTextStart;
    }

    public void SetIntroStart()
    {
        introTextStart = true;
    }

    public void SetSelectedLevel()
    {
        // SetSelectedButton must have been called first, with an object that carries a PlayLevel
        // component.
        levelThatIsSelected = selectedButton.GetComponent<PlayLevel>().GetLevelName();
    }

    public void SetSelectedButton(GameObject newButton)
    {
        selectedButton = newButton;
    }

    public bool GetLaunchingLevel()
    {
        return LaunchingLevel;
    }

    public bool GetIsGolfLevel()
    {
        return isGolfLevel;
    }

    public void ButtonDeleteSave()
    {
        // Deleting takes two steps: this disables the delete button and shows the yes/no
        // confirmation.
        source.PlayOneShot(clickSound, 0.7f);
        deleteSaveButton.GetComponent<Button>().interactable = false;
        yes.SetActive(true);
        no.SetActive(true);
    }

    public void Yes()
    {
        // The save is wiped and the confirmation hidden, but the delete button stays
        // non-interactable.
        manager.ResetSave();
        yes.SetActive(false);
        no.SetActive(false);
    }

    public void No()
    {
        source.PlayOneShot(clickSound, 0.7f);
        // Cancelling re-enables the delete button and hides both choices.
        deleteSaveButton.GetComponent<Button>().interactable = true;
        yes.SetActive(false);
        no.SetActive(false);
    }

    public void SlowSpeed()
    {
        source.PlayOneShot(clickSound, 0.7f);
        // Mode value 1 is the one Update maps to slow, so the button states here match what Update
        // sets on the next scene load.
        manager.SetTrackPadMode(true, 1);
        slowSpeedButton.GetComponent<Button>().interactable = false;
        normalSpeedButton.GetComponent<Button>().interactable = true;
    }

    public void NormalSpeed()
    {
        source.PlayOneShot(clickSound, 0.7f);
        manager.SetTrackPadMode(false, 0);
        slowSpeedButton.GetComponent<Button>().interactable = true;
        normalSpeedButton.GetComponent<Button>().interactable = false;
    }
}
