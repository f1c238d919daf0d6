/*
 * Checks the main menu and scene flow, the in-game menu, and saving of hints, music and options.
 * BuildScenes rebuilds a manager and canvas whenever a scene loads, so the class fields always
 * point at the current scene's objects. Menu buttons only set animator flags or fade the music;
 * the named animation events sent through Event are what load scenes. Settings are checked for
 * persistence by resetting the host and building a fresh manager.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>Main menu and scene flow, the in-level menu, options.</summary>
public class MenuTests : GameTest
{
    /// <summary>
    /// Reassigned on every scene load while BuildScenes is in use, so checks after a load use the
    /// new scene's objects.
    /// </summary>
    SaveGame canvas;
    GameManagerWorld manager;

    /// <summary>Every scene holds a GameManager and a canvas; the main menu's canvas is the menu.</summary>
    void BuildScenes(params object[] managerFields)
    {
        void Build(string scene)
        {
            // Manager fields are passed only when given, so a demo flag carries into every scene
            // loaded later.
            manager = managerFields.Length > 0 ? Manager(managerFields) : Manager();
            canvas = Canvas("isMainMenu", scene == "Main Menu", "levelNumber", 1);
        }
        // Subscribed before the first build, while the starting menu is built directly because no
        // load event fires for it.
        SceneManager.sceneLoaded += (scene, mode) => Build(scene.name);
        Build("Main Menu");
        Host.Frame();
    }

    /// <summary>
    /// Sends the named animation event, then runs two frames so any scene load and rebuild can
    /// finish.
    /// </summary>
    void Event(string animationEvent)
    {
        canvas.SendMessage(animationEvent);
        Host.Frame(2);
    }

    [Fact]
    public void Menu_buttons_fade_the_music_and_their_animation_events_load_the_scenes()
    {
        BuildScenes();
        var music = manager.GetComponent<AudioSource>();
        // New game sets the "NewGame" flag, fades the music to zero within a second and plays one
        // click.
        canvas.ButtonStartNewGame();
        Host.Run(1);
        Assert.True(canvas.GetComponent<Animator>().GetBool("NewGame"));
        Assert.Equal(0, music.volume, 3);
        Assert.Equal(new[] { "click" }, Played(canvas));
        Event("StartNewGame");
        Assert.Equal("Tutorial", SceneManager.GetActiveScene().name);

        canvas.ButtonToOptions();
        Assert.True(canvas.GetComponent<Animator>().GetBool("Options"));
        Event("ToOptions");
        Assert.Equal("Options", SceneManager.GetActiveScene().name);
        Event("LoadLevelSelect");
        Assert.Equal("LevelSelect", SceneManager.GetActiveScene().name);
        // Outside the demo build the secret level stays on LevelSelect but records secret 3.
        Event("StartSecretLevel");
        Assert.Equal("LevelSelect", SceneManager.GetActiveScene().name);
        Assert.Contains(3, manager.GetSecrets());
        Event("ResetScene");
        Assert.Equal("LevelSelect", SceneManager.GetActiveScene().name);

        // The billboard's end sets the "MainMenu" flag, and the BackToMenu event then loads the
        // main menu.
        var billboard = Add<BillboardEnd>(Obj("Billboard"), "canvas", canvas.gameObject);
        billboard.LoadEndLevel();
        Assert.True(canvas.GetComponent<Animator>().GetBool("MainMenu"));
        Event("BackToMenu");
        Assert.Equal("Main Menu", SceneManager.GetActiveScene().name);
        Event("ExitGame");
        Assert.True(Application.quitRequested);
    }

    [Fact]
    public void The_demo_build_starts_the_secret_level_itself()
    {
        BuildScenes("isDemoBuild", true);
        Event("StartSecretLevel");
        Assert.Equal("Secret1", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void Escape_opens_and_closes_the_in_game_menu_and_R_resets_the_level()
    {
        Manager();
        canvas = Canvas();
        var menu = GameObject.Find("InGameMenu");
        var menuCamera = GameObject.Find("InGameMenuCamera");
        Host.Frame();
        Assert.False(menu.activeSelf);

        // The menu is shrunk first so the check after 0.2 seconds shows it growing back to full
        // scale.
        menu.transform.localScale = Vector3.one * 0.05f;
        Host.PressKey(KeyCode.Escape);
        Host.Run(0.2f);
        Assert.True(menu.activeSelf);
        Assert.True(menuCamera.activeSelf);
        Near(Vector3.one, menu.transform.localScale);
        Host.PressKey(KeyCode.Escape);
        Host.Frame();
        Assert.False(menu.activeSelf);
        Assert.False(canvas.InGameMenuIsActive());
        canvas.ButtonOptions();
        Assert.True(menu.activeSelf);

        // R closes the open menu and sets the "Reset" flag.
        Host.PressKey(KeyCode.R);
        Host.Frame();
        Assert.False(menu.activeSelf);
        Assert.True(canvas.GetComponent<Animator>().GetBool("Reset"));
    }

    [Fact]
    public void Hints_and_music_buttons_toggle_and_are_saved_and_the_victory_screen_follows_the_level()
    {
        manager = Manager();
        var player = Obj("MusicPlayer", "MusicPlayer");
        player.AddComponent<AudioSource>();
        Add<MusicPlayer>(player, "tracks", new[] { new AudioClip("track1"), new AudioClip("track2") });
        canvas = Canvas();
        Host.Frame();
        var hint = GameObject.Find("Hint1").GetComponent<Image>();
        Assert.True(hint.enabled);

        // Turning hints off disables every hint image and swaps the button sprite to "hintsOff".
        canvas.ButtonDisplayHints();
        Assert.False(hint.enabled);
        Assert.False(GameObject.Find("PippinHint").GetComponent<RawImage>().enabled);
        Assert.Equal("hintsOff", GameObject.Find("HintsButton").GetComponent<Image>().sprite.name);

        canvas.ButtonMuteMusic();
        Assert.False(player.GetComponent<AudioSource>().isPlaying);
        Assert.Equal("musicOff", GameObject.Find("MusicButton").GetComponent<Image>().sprite.name);
        canvas.ButtonNextTrack();
        Assert.Equal("track2", player.GetComponent<AudioSource>().clip.name);

        manager.CompleteMonumentOne();
        manager.CompleteMonumentTwo();
        manager.CompleteMonumentThree();
        Host.Frame();
        Assert.True(GameObject.Find("VictoryScreen") != null);

        // After a reset, hints and music stay off, and the victory screen from the last level is
        // gone.
        Host.Reset();
        manager = Manager();
        canvas = Canvas();
        Host.Frame();
        Assert.False(GameObject.Find("Hint2").GetComponent<Image>().enabled);
        Assert.True(manager.GetMusicOff());
        Assert.Null(GameObject.Find("VictoryScreen"));
        canvas.ButtonDisplayHints();
        canvas.ButtonMuteMusic();
        Assert.True(GameObject.Find("Hint2").GetComponent<Image>().enabled);
        Assert.False(manager.GetMusicOff());
    }

    [Fact]
    public void Options_set_the_scroll_speed_and_language_and_delete_save_asks_first()
    {
        manager = Manager();
        var slow = UI<Button>("Slow");
        var normal = UI<Button>("Normal");
        var delete = UI<Button>("DeleteSave");
        var yes = Obj("Yes");
        var no = Obj("No");
        canvas = Canvas("isMainMenu", true, "optionsMenu", true, "slowSpeedButton", slow, "normalSpeedButton", normal,
            "deleteSaveButton", delete, "yes", yes, "no", no);
        var english = Add<SetLanguageInOptions>(UI<Button>("English"), "thisLanguage", 0);
        var german = Add<SetLanguageInOptions>(UI<Button>("German"), "thisLanguage", 1);
        Host.Frame();
        // Normal speed and English start selected, so their buttons are not interactable.
        Assert.False(normal.GetComponent<Button>().interactable);
        Assert.False(english.GetComponent<Button>().interactable);
        Assert.True(german.GetComponent<Button>().interactable);

        // Slow speed is expected to switch the manager into track pad mode.
        canvas.SlowSpeed();
        german.SetOptionsLanguage(1);
        Assert.False(slow.GetComponent<Button>().interactable);
        Assert.True(normal.GetComponent<Button>().interactable);
        Assert.True(manager.getTrackPadMode());

        // Delete asks first: the delete button is disabled and Yes is shown until No restores
        // them.
        canvas.ButtonDeleteSave();
        Assert.False(delete.GetComponent<Button>().interactable);
        Assert.True(yes.activeSelf);
        canvas.No();
        Assert.True(delete.GetComponent<Button>().interactable);
        Assert.False(no.activeSelf);

        Host.Reset();
        manager = Manager();
        Host.Frame();
        // Scroll speed 1 and language 1 survive the reset.
        Assert.Equal(1, manager.GetScrollSpeedValue());
        Assert.Equal(1, manager.GetLanguage());
        manager.SetCompletedLevelCounter(4);
        canvas = Canvas("deleteSaveButton", UI<Button>("DeleteSave"), "yes", Obj("Yes"), "no", Obj("No"));
        Host.Frame();
        canvas.ButtonDeleteSave();
        // Confirming deletion clears the level counter and scroll speed; language reads 0 after
        // the next reset.
        canvas.Yes();
        Assert.Equal(0, manager.GetCompletedLevelCounter());
        Assert.Equal(0, manager.GetScrollSpeedValue());
        Host.Reset();
        manager = Manager();
        Host.Frame();
        Assert.Equal(0, manager.GetLanguage());
    }
}
