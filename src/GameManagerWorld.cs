/*
 * Keeps a scene's shared game state. Awake loads progress, the found-item lists and settings from
 * PlayerPrefs, and every progress or settings setter writes its change back at once with
 * PlayerPrefs.Save, so the next scene's manager sees it when its own Awake loads. The progress
 * keys are always written together by SaveCompleteLevelCounter, the tortoise list by
 * SaveFoundPippinCounter, and each setting by its own setter. The held object, the picked-up flag
 * and the monument flags are kept only in memory, so each new instance starts them at null or
 * false. ResetSave clears the whole save and reruns Awake to load the defaults.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One per scene on the object named and tagged "GameManager": holds the hovered or carried object,
/// the monuments of the level, and the progress and settings, which it reads from PlayerPrefs when
/// it wakes.
/// </summary>
public class GameManagerWorld : MonoBehaviour
{
    [Header("Cursor")]
    [SerializeField] private Texture2D handTexture;
    [SerializeField] private Texture2D movingTexture;
    [SerializeField] private Texture2D cursorTexture;

    [Header("Build")]
    [SerializeField] private bool isDemoBuild;
    [SerializeField] private bool steamBuild;
    /// <summary>
    /// Set only in the inspector. It is never read from or written to the save.
    /// </summary>
    [SerializeField] private int neededTortoises;

    private GameObject activeObject;
    /// <summary>
    /// Independent of activeObject: ResetActiveObject leaves this flag as it is.
    /// </summary>
    private bool pickedUp;

    private bool monumentOne;
    private bool monumentTwo;
    private bool monumentThree;
    /// <summary>
    /// Recomputed by every Complete or Uncomplete call. Between those calls it keeps its value.
    /// </summary>
    private bool devLvlComplete;

    private int completedLevelCounter;
    private int completedGolfCounter;
    private bool golfLevels;
    private bool secretLevels;
    private int unlockedSecrets;
    private List<int> secrets = new List<int>();
    private List<int> tortoises = new List<int>();

    private bool musicOff;
    private bool hintsOff;
    private bool trackPadMode;
    private int scrollSpeedValue;
    private int language;

    void Awake()
    {
        // PlayerPrefs.GetInt gives 0 for a missing key, so on a first run every counter is 0 and
        // every flag is false.
        completedLevelCounter = PlayerPrefs.GetInt("CompletedLevelCounter");
        completedGolfCounter = PlayerPrefs.GetInt("CompletedGolfCounter");
        golfLevels = PlayerPrefs.GetInt("GolfLevels") == 1;
        secretLevels = PlayerPrefs.GetInt("SecretLevels") == 1;
        unlockedSecrets = PlayerPrefs.GetInt("UnlockedSecrets");
        secrets = ReadList("Secrets");
        tortoises = ReadList("Tortoises");
        musicOff = PlayerPrefs.GetInt("MusicOff") == 1;
        hintsOff = PlayerPrefs.GetInt("HintsOff") == 1;
        scrollSpeedValue = PlayerPrefs.GetInt("ScrollSpeed");
        // Derived from the saved speed: only a value of 1 gives trackpad mode, and any other value
        // gives false.
        trackPadMode = scrollSpeedValue == 1;
        language = PlayerPrefs.GetInt("Language");
    }

    // Lists are stored as their numbers joined with commas.
    private List<int> ReadList(string key)
    {
        List<int> list = new List<int>();
        // A missing key gives "", which splits to one empty piece that fails to parse, so the list
        // is empty. "3,7,,x" gives [3, 7], because unparsable pieces are skipped.
        foreach (string number in PlayerPrefs.GetString(key).Split(','))
        {
            if (int.TryParse(number, out int value))
            {
                list.Add(value);
            }
        }
        return list;
    }

    public GameObject GetActiveObject()
    {
        return activeObject;
    }

    public void SetActiveObject(GameObject newObject)
    {
        activeObject = newObject;
    }

    public void ResetActiveObject()
    {
        activeObject = null;
    }

    public bool HasPickedUp()
    {
        return pickedUp;
    }

    public void ObjectIsPickedUp()
    {
        pickedUp = true;
    }

    public void NoObjectPickedUp()
    {
        pickedUp = false;
    }

    public Texture2D GetHandTexture()
    {
        return handTexture;
    }

    public Texture2D GetMovingTexture()
    {
        return movingTexture;
    }

    public Texture2D GetCursorTexture()
    {
        return cursorTexture;
    }

    public void CompleteMonumentOne()
    {
        monumentOne = true;
        CheckMonuments();
    }

    public void CompleteMonumentTwo()
    {
        monumentTwo = true;
        CheckMonuments();
    }

    public void CompleteMonumentThree()
    {
        monumentThree = true;
        CheckMonuments();
    }

    public void UncompleteMonumentOne()
    {
        monumentOne = false;
        CheckMonuments();
    }

    public void UncompleteMonumentTwo()
    {
        monumentTwo = false;
        CheckMonuments();
    }

    public void UncompleteMonumentThree()
    {
        monumentThree = false;
        CheckMonuments();
    }

    private void CheckMonuments()
    {
        // All three must be set. After completing one and two, completing three turns this true,
        // and any later Uncomplete turns it false again.
        devLvlComplete = monumentOne && monumentTwo && monumentThree;
    }

    public bool IsDevLvlComplete()
    {
        return devLvlComplete;
    }

    public void ResetComplete()
    {
        // Clears the three flags without calling CheckMonuments, so devLvlComplete keeps its value
        // until resetDevComplete or the next Complete or Uncomplete call.
        monumentOne = false;
        monumentTwo = false;
        monumentThree = false;
    }

    public void resetDevComplete()
    {
        devLvlComplete = false;
    }

    public int GetCompletedLevelCounter()
    {
        return completedLevelCounter;
    }

    public void SetCompletedLevelCounter(int newValue)
    {
        completedLevelCounter = newValue;
        // Writes every progress key, not only this counter.
        SaveCompleteLevelCounter();
    }

    public int GetCompletedGolfCounter()
    {
        return completedGolfCounter;
    }

    public void SetCompletedGolfCounter(int newValue)
    {
        completedGolfCounter = newValue;
        SaveCompleteLevelCounter();
    }

    public void SetGolfLevels(bool newValue)
    {
        golfLevels = newValue;
        SaveCompleteLevelCounter();
    }

    public void SetSecretLevels(bool newValue)
    {
        secretLevels = newValue;
        SaveCompleteLevelCounter();
    }

    public List<int> GetSecrets()
    {
        return secrets;
    }

    public void AddSecret(int secret)
    {
        // A duplicate is not added twice, but the save still runs.
        if (!secrets.Contains(secret))
        {
            secrets.Add(secret);
        }
        SaveCompleteLevelCounter();
    }

    public int GetUnlockedSecrets()
    {
        return unlockedSecrets;
    }

    public void SetUnlockedSecrets(int newValue)
    {
        unlockedSecrets = newValue;
        SaveCompleteLevelCounter();
    }

    /// <summary>
    /// Saves the progress, which the next scene's manager reads when it wakes.
    /// </summary>
    public void SaveCompleteLevelCounter()
    {
        PlayerPrefs.SetInt("CompletedLevelCounter", completedLevelCounter);
        PlayerPrefs.SetInt("CompletedGolfCounter", completedGolfCounter);
        PlayerPrefs.SetInt("GolfLevels", golfLevels ? 1 : 0);
        PlayerPrefs.SetInt("SecretLevels", secretLevels ? 1 : 0);
        PlayerPrefs.SetInt("UnlockedSecrets", unlockedSecrets);
        // [3, 7] is stored as "3,7", the form ReadList parses back.
        PlayerPrefs.SetString("Secrets", string.Join(",", secrets));
        PlayerPrefs.Save();
    }

    public List<int> GetTortoises()
    {
        return tortoises;
    }

    public void SetFoundTortoise(int tortoise)
    {
        // As with AddSecret, a duplicate is not added twice but the list is still saved.
        if (!tortoises.Contains(tortoise))
        {
            tortoises.Add(tortoise);
        }
        SaveFoundPippinCounter();
    }

    public int GetNeededTortoises()
    {
        return neededTortoises;
    }

    public void SaveFoundPippinCounter()
    {
        PlayerPrefs.SetString("Tortoises", string.Join(",", tortoises));
        PlayerPrefs.Save();
    }

    public bool GetMusicOff()
    {
        return musicOff;
    }

    public void SetMusicOff(bool newValue)
    {
        musicOff = newValue;
        PlayerPrefs.SetInt("MusicOff", musicOff ? 1 : 0);
        PlayerPrefs.Save();
    }

    public bool GetHintsOff()
    {
        return hintsOff;
    }

    public void SetHintsOff(bool newValue)
    {
        hintsOff = newValue;
        PlayerPrefs.SetInt("HintsOff", hintsOff ? 1 : 0);
        PlayerPrefs.Save();
    }

    public bool getTrackPadMode()
    {
        return trackPadMode;
    }

    /// <summary>
    /// The scroll speed value is 1 for slow (trackpad) scrolling and 0 for normal.
    /// </summary>
    public void SetTrackPadMode(bool newValue, int speedValue)
    {
        // Only speedValue is saved, and Awake derives trackPadMode from it. So (true, 0) gives
        // trackpad mode now but not after a reload.
        trackPadMode = newValue;
        scrollSpeedValue = speedValue;
        PlayerPrefs.SetInt("ScrollSpeed", scrollSpeedValue);
        PlayerPrefs.Save();
    }

    public int GetScrollSpeedValue()
    {
        return scrollSpeedValue;
    }

    public int GetLanguage()
    {
        return language;
    }

    public void SetLanguage(int newValue)
    {
        language = newValue;
        PlayerPrefs.SetInt("Language", language);
        PlayerPrefs.Save();
    }

    public bool GetIsDemoBuild()
    {
        return isDemoBuild;
    }

    public bool GetSteamBuild()
    {
        return steamBuild;
    }

    /// <summary>
    /// Wipes the saved game, then reads the now empty save, so the progress and settings held here
    /// start over too.
    /// </summary>
    public void ResetSave()
    {
        // DeleteAll also removes the music, hints, scroll speed and language settings. The Awake
        // rerun reloads them as defaults, while the inspector fields and the held object are left
        // as they are.
        PlayerPrefs.DeleteAll();
        PlayerPrefs.Save();
        Awake();
    }
}
