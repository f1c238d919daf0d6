/*
 * Checks that a StartUpScript loads the Main Menu scene within one host frame and removes its own
 * object, and that progress and settings set on one GameManager are read back by the next scene's
 * manager and by a new one after Host.Reset.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>The boot scene and the progress and settings that a GameManager starts with.</summary>
public class BootTests : GameTest
{
    [Fact]
    public void Boot_scene_loads_the_main_menu_on_the_first_physics_step()
    {
        Manager();
        Add<StartUpScript>(Obj("StartUp"));
        string loaded = null;
        // Subscribed before the frame, since the load and the event happen in that frame's end
        // step.
        SceneManager.sceneLoaded += (scene, mode) => loaded = scene.name;

        Host.Frame();

        Assert.Equal("Main Menu", loaded);
        Assert.Equal("Main Menu", SceneManager.GetActiveScene().name);
        Assert.Null(GameObject.Find("StartUp"));
    }

    [Fact]
    public void Progress_and_settings_reach_the_next_scene_and_survive_a_restart()
    {
        var manager = Manager();
        Host.Frame();
        manager.SetCompletedLevelCounter(3);
        manager.SetCompletedGolfCounter(2);
        manager.AddSecret(1);
        manager.SetUnlockedSecrets(1);
        manager.SetFoundTortoise(4);
        manager.SetHintsOff(true);
        manager.SetTrackPadMode(true, 1);
        manager.SetLanguage(2);
        manager.SetMusicOff(true);

        // The load waits for the end of the next frame, so the new manager is made only after it.
        SceneManager.LoadScene("Level2");
        Host.Frame();
        var next = Manager();
        Host.Frame();
        Assert.Equal(3, next.GetCompletedLevelCounter());
        Assert.Contains(4, next.GetTortoises());

        Host.Reset();
        var restarted = Manager();
        Host.Frame();
        Assert.Equal(3, restarted.GetCompletedLevelCounter());
        Assert.Equal(2, restarted.GetCompletedGolfCounter());
        Assert.Contains(1, restarted.GetSecrets());
        Assert.Equal(1, restarted.GetUnlockedSecrets());
        Assert.Equal(new[] { 4 }, restarted.GetTortoises());
        Assert.True(restarted.GetHintsOff());
        Assert.True(restarted.getTrackPadMode());
        // The expected 1 is the second argument given to SetTrackPadMode above.
        Assert.Equal(1, restarted.GetScrollSpeedValue());
        Assert.Equal(2, restarted.GetLanguage());
        Assert.True(restarted.GetMusicOff());
    }
}
