/*
 * Checks level progress and rewards: level-select tiles that unlock after a delay, secret and golf
 * tiles, pippin pickups counted as tortoises, and the secret-levels screen that opens once all
 * tortoises are found. It also covers secret objects, target counters, name-and-size triggers and
 * Steam achievements. Tile and SecretLevelsScreen build their screens from components whose fields
 * are set by name. Steam adds a SteamManager to the manager's object, and Achieved reads the
 * stored flag. Some tests call Host.Reset and rebuild the scene to show that progress carries into
 * a fresh run.
 */
using Steamworks;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Level select, tortoises, secrets and achievements.</summary>
public class ProgressTests : GameTest
{
    /// <summary>
    /// True only when GetAchievement succeeds and reports the flag set; a failed call counts as not
    /// achieved.
    /// </summary>
    static bool Achieved(string name) => SteamUserStats.GetAchievement(name, out bool achieved) && achieved;

    /// <summary>
    /// Adding SteamManager at run time is what moves achievements from not stored to stored in the
    /// last test.
    /// </summary>
    static GameObject Steam(GameManagerWorld manager)
    {
        manager.gameObject.AddComponent<SteamManager>();
        return manager.gameObject;
    }

    /// <summary>A level select tile: its locked and unlocked faces, play button, sounds and confetti.</summary>
    static (UnlockLevel tile, GameObject locked, GameObject unlocked, Button play) Tile(string name, params object[] fields)
    {
        var go = Obj(name);
        go.AddComponent<AudioSource>();
        var locked = Obj(name + "Locked", "Untagged", go);
        var unlocked = Obj(name + "Unlocked", "Untagged", go);
        unlocked.SetActive(false);
        var play = UI<Button>(name + "Play").GetComponent<Button>();
        // The play button starts disabled so the test can see the unlock enable it.
        play.interactable = false;
        // bigValue 1.2 is the scale the unlocked face grows to, checked as 1.2 in the first test.
        var tile = Add<UnlockLevel>(go, "notUnlocked", locked, "unlocked", unlocked, "playButton", play, "confetti", go.AddComponent<ParticleSystem>(),
            "growSound", new AudioClip("grow"), "unlockSound", new AudioClip("unlock"), "bigValue", 1.2f);
        // Extra arguments are read as name and value pairs and set after the defaults, so they can
        // override them.
        for (int i = 0; i < fields.Length; i += 2) Host.Set(tile, (string)fields[i], fields[i + 1]);
        return (tile, locked, unlocked, play);
    }

    /// <summary>
    /// With one level completed, a tile that needs 1 and unlocks 2 stays locked at 1.4 s and is
    /// open by 1.6 s. Opening shows the unlocked face, enables play, starts confetti, logs grow
    /// then unlock, grows the face to 1.2 and raises the completed counter to 2. The level-select
    /// button is enabled and its ResizeButton grows on hover and shrinks on exit.
    /// </summary>
    [Fact]
    public void The_next_level_tile_unlocks_after_1_5_seconds_and_the_level_select_button_opens()
    {
        var manager = Manager();
        Host.Frame();
        // The counter is set before the tile exists, so the tile reads the value already in place.
        manager.SetCompletedLevelCounter(1);
        var (tile, locked, unlocked, play) = Tile("Level2", "neededNumber", 1, "UnlockedNumber", 2);
        var selectButton = UI<Button>("LevelSelectButton");
        selectButton.GetComponent<Button>().interactable = false;
        var resize = Add<ResizeButton>(Obj("LevelSelectButtonCol"), "bigSize", 1.2f);
        var secretButton = UI<Button>("SecretButton");
        secretButton.GetComponent<Button>().interactable = false;
        Add<ChangeSecretButton>(secretButton, "playSprite", new Sprite("play"));
        Canvas("levelSelectButton", selectButton.GetComponent<Button>(), "levelSelectButtonCol", resize.gameObject);

        Host.Run(1.4f);
        Assert.True(locked.activeSelf);
        Assert.False(play.interactable);
        Host.Run(0.2f);
        Assert.False(locked.activeSelf);
        Assert.True(unlocked.activeSelf);
        Assert.True(play.interactable);
        Assert.True(tile.GetComponent<ParticleSystem>().isPlaying);
        Assert.Equal(new[] { "grow", "unlock" }, Played(tile));
        Host.Run(0.5f);
        Near(Vector3.one * 1.2f, unlocked.transform.localScale);
        // The counter now equals the tile's UnlockedNumber.
        Assert.Equal(2, manager.GetCompletedLevelCounter());

        Assert.True(selectButton.GetComponent<Button>().interactable);
        resize.SendMessage("OnMouseOver");
        Host.Run(0.2f);
        Near(Vector3.one * 1.2f, resize.transform.localScale);
        resize.SendMessage("OnMouseExit");
        Host.Run(0.2f);
        Near(Vector3.one, resize.transform.localScale);

        // ChangeSecretButton puts the play sprite on the button one frame after the button becomes
        // interactable.
        Assert.Null(secretButton.GetComponent<Image>().sprite);
        secretButton.GetComponent<Button>().interactable = true;
        Host.Frame();
        Assert.Equal("play", secretButton.GetComponent<Image>().sprite.name);
    }

    /// <summary>
    /// With five levels, secret 1 and golf 1 already done, a tile needing 2 shows at once with no
    /// sounds. A tile needing 6 never opens. The secret tile opens after the delay and records
    /// secret 2. The golf tile opens and raises the golf counter to 2. Both achievements are stored
    /// because a SteamManager is present.
    /// </summary>
    [Fact]
    public void Tiles_unlocked_earlier_show_at_once_and_secret_and_golf_tiles_follow_their_own_progress()
    {
        var manager = Manager("steamBuild", true);
        Steam(manager);
        Host.Frame();
        manager.SetCompletedLevelCounter(5);
        manager.AddSecret(1);
        manager.SetCompletedGolfCounter(1);
        var earlier = Tile("Level3", "neededNumber", 2, "UnlockedNumber", 3);
        var notYet = Tile("Level7", "neededNumber", 6, "UnlockedNumber", 7);
        var secret = Tile("Secret2", "isSecret", true, "neededNumber", 1, "UnlockedNumber", 2);
        var golf = Tile("Golf2", "isGolfLevel", true, "neededNumber", 1, "UnlockedNumber", 2);
        // Two frames come before the 1.5 s delay, so only the earlier tile is open here.
        Host.Frame(2);
        Assert.True(earlier.unlocked.activeSelf);
        Assert.True(earlier.play.interactable);
        Assert.Empty(Played(earlier.tile));
        Assert.False(secret.unlocked.activeSelf);

        Host.Run(1.6f);
        Assert.False(notYet.unlocked.activeSelf);
        Assert.True(secret.unlocked.activeSelf);
        Assert.Contains(2, manager.GetSecrets());
        Assert.True(golf.play.interactable);
        Assert.Equal(2, manager.GetCompletedGolfCounter());
        Assert.True(Achieved("ACH_FROM_THE_BEGINNING"));
        Assert.True(Achieved("ACH_MORE_GOLF"));
    }

    /// <summary>
    /// Clicking the pippin twice records tortoise 3 once, and the display shows 1. The pippin loses
    /// its collider and shrinks almost to nothing, and the icon's red channel goes from 0 to 1. The
    /// canvas still logs the pippin clip twice.
    /// </summary>
    [Fact]
    public void A_clicked_pippin_is_collected_once_counted_and_stays_hidden_on_replay()
    {
        var manager = Manager();
        var icon = UI<RawImage>("PippinIcon");
        icon.GetComponent<RawImage>().color = new Color(0, 0, 0);
        var pippin = Scalable("Pippin");
        Add<Pippin>(pippin.gameObject, "pippinSound", new AudioClip("pippin"), "pippinNumber", 3);
        var canvas = Canvas("pippin", pippin.gameObject, "pippinNumber", 3);
        var text = UI<TextMeshProUGUI>("Counter").GetComponent<TextMeshProUGUI>();
        Add<TortoiseCounterDisplay>(text.gameObject, "counter", text);
        Host.Frame();
        Assert.Equal("0", text.text);

        pippin.SendMessage("OnMouseDown");
        pippin.SendMessage("OnMouseDown");
        Host.Run(0.6f);
        Assert.Equal(new[] { 3 }, manager.GetTortoises());
        Assert.Equal("1", text.text);
        Assert.False(pippin.GetComponent<Collider>().enabled);
        Assert.True(pippin.transform.localScale.x < 0.01f);
        Assert.Equal(1, icon.GetComponent<RawImage>().color.r, 2);
        Assert.Equal(new[] { "pippin", "pippin" }, Played(canvas));

        // After a reset, the already-found pippin is inactive at start. The icon is gone, because
        // Find returns null for both removed and inactive objects.
        Host.Reset();
        Manager();
        var again = Scalable("Pippin");
        UI<RawImage>("PippinIcon");
        Canvas("pippin", again.gameObject, "pippinNumber", 3);
        Host.Frame();
        Assert.False(again.gameObject.activeSelf);
        Assert.Null(GameObject.Find("PippinIcon"));
    }

    /// <summary>The level select's secret-levels button, tortoise counter and tortoise-only objects.</summary>
    static (Button secretLevels, GameObject counter, GameObject reward) SecretLevelsScreen()
    {
        // DisableTortoiseCounter hides the counter once the secret levels are unlocked, which the
        // second half of the next test checks after a reset.
        var counter = Obj("TortoiseCounter");
        Add<DisableTortoiseCounter>(counter);
        var button = UI<Button>("SecretLevels");
        button.AddComponent<AudioSource>();
        button.GetComponent<Button>().interactable = false;
        Add<UnlockSecretLevels>(button, "tortoiseCounter", counter, "unlockSound", new AudioClip("unlock"), "toeter", new AudioClip("toeter"));
        var reward = Obj("Reward");
        Add<AllTortoisesSecrets>(Obj("Rewards"), "objects", new[] { reward });
        return (button.GetComponent<Button>(), counter, reward);
    }

    /// <summary>
    /// With both needed tortoises found, the achievement and the reward appear by 1.1 s, but the
    /// button opens only by 3.1 s. At that point the counter hides and unlock then toeter play.
    /// After a reset with no SteamManager, the manager still reports one unlocked secret and the
    /// counter starts hidden, so the unlock was saved.
    /// </summary>
    [Fact]
    public void All_tortoises_open_the_secret_levels_and_the_unlock_is_saved()
    {
        var manager = Manager("neededTortoises", 2, "steamBuild", true);
        Steam(manager);
        Host.Frame();
        manager.SetFoundTortoise(1);
        manager.SetFoundTortoise(2);
        var (secretLevels, counter, reward) = SecretLevelsScreen();
        Host.Run(1.1f);
        Assert.True(Achieved("ACH_SHELLEBRATION"));
        Assert.False(secretLevels.interactable);
        Assert.True(reward.activeSelf);
        Host.Run(2);
        Assert.True(secretLevels.interactable);
        Assert.False(counter.activeSelf);
        Assert.Equal(new[] { "unlock", "toeter" }, Played(secretLevels));

        Host.Reset();
        manager = Manager("neededTortoises", 2);
        (secretLevels, counter, _) = SecretLevelsScreen();
        Host.Frame();
        Assert.Equal(1, manager.GetUnlockedSecrets());
        Assert.False(counter.activeSelf);
    }

    /// <summary>
    /// One of two tortoises keeps everything closed even after 3.5 s, and no unlock is recorded.
    /// </summary>
    [Fact]
    public void Too_few_tortoises_keep_the_secret_levels_closed()
    {
        var manager = Manager("neededTortoises", 2);
        Host.Frame();
        manager.SetFoundTortoise(1);
        var (secretLevels, counter, reward) = SecretLevelsScreen();
        Host.Run(3.5f);
        Assert.False(secretLevels.interactable);
        Assert.True(counter.activeSelf);
        Assert.False(reward.activeSelf);
        Assert.Equal(0, manager.GetUnlockedSecrets());
    }

    /// <summary>
    /// AddSecretLevel needs its secret object at size 2 inside the trigger. At size 1, and for any
    /// other collider, nothing happens. At size 2 the idol is pinned to the spot at (4, 4) with
    /// scaling locked, secret 1 is added, the canvas animator's LevelSelect flag is set and the
    /// jungle achievement is stored.
    /// </summary>
    [Fact]
    public void The_secret_object_at_its_size_unlocks_a_secret_level()
    {
        var manager = Manager();
        Steam(manager);
        var canvas = Canvas();
        // A Canvas component is added because the canvas field takes that type.
        canvas.gameObject.AddComponent<Canvas>();
        var idol = Scalable("Idol", 2);
        var spot = Obj("SecretSpot");
        spot.transform.position = new Vector3(4, 0, 4);
        spot.AddComponent<AudioSource>();
        var secret = Add<AddSecretLevel>(spot, "canvas", canvas.GetComponent<Canvas>(), "secretObject", idol.gameObject, "neededSize", 2,
            "secret", 1, "confetti", spot.AddComponent<ParticleSystem>(), "achNumber", 1);
        Host.Frame();

        idol.SetCheckSize(1);
        spot.SendMessage("OnTriggerStay", idol.GetComponent<Collider>());
        // A player collider in the same trigger must not count as the secret object.
        spot.SendMessage("OnTriggerStay", Col(Obj("Player")));
        Assert.False(secret.activated);
        idol.SetCheckSize(2);
        spot.SendMessage("OnTriggerStay", idol.GetComponent<Collider>());
        Assert.True(secret.activated);
        Assert.Equal(new Vector3(4, 0, 4), idol.transform.position);
        Assert.True(idol.GetCantScale());
        Assert.Contains(1, manager.GetSecrets());
        Assert.True(canvas.GetComponent<Animator>().GetBool("LevelSelect"));
        Assert.True(Achieved("ACH_JUNGLE"));
    }

    /// <summary>
    /// Each Targets counts a Stone of size 2 toward the shared ActivateOtherObject, which needs 2.
    /// The count goes up once per stone, however many stays arrive, and drops when the stone
    /// shrinks or leaves. Trace: stay gives 1, a repeat stay stays 1, size 1 gives 0, size 2 gives
    /// 1, exit gives 0, stay gives 1, and the second target gives 2, which completes the counter.
    /// The door then rises 5 over one second with the secret clip.
    /// </summary>
    [Fact]
    public void Targets_count_their_objects_and_reveal_the_secret()
    {
        Manager();
        var hidden = Obj("HiddenDoor");
        hidden.AddComponent<AudioSource>();
        Add<SecretActivate>(hidden, "moveY", true, "tweenAmount", 5f, "animDuration", 1f, "secretClip", new AudioClip("secret"));
        var counter = Obj("Counter");
        counter.AddComponent<AudioSource>();
        var activate = Add<ActivateOtherObject>(counter, "neededToActivate", 2, "gObject", hidden,
            "plusClip", new AudioClip("plus"), "completeClip", new AudioClip("complete"));
        // Each target shares the counter as parent; the second has its completeSign cleared to
        // show a target works without a sign.
        Targets Target(string name) => Add<Targets>(Obj(name), "parent", counter, "requiredSize", 2, "objectName", "Stone", "completeSign", Obj(name + "Sign"));
        var first = Target("Target1");
        var second = Target("Target2");
        Host.Set(second, "completeSign", null);
        var stone = Scalable("Stone", 2);
        var otherStone = Scalable("Stone", 2);
        Host.Frame();

        first.SendMessage("OnTriggerStay", stone.GetComponent<Collider>());
        first.SendMessage("OnTriggerStay", stone.GetComponent<Collider>());
        Assert.Equal(1, activate.activateCounter);
        stone.SetCheckSize(1);
        // A stay at the wrong size removes the stone from the count.
        first.SendMessage("OnTriggerStay", stone.GetComponent<Collider>());
        Assert.Equal(0, activate.activateCounter);
        stone.SetCheckSize(2);
        first.SendMessage("OnTriggerStay", stone.GetComponent<Collider>());
        Assert.Equal(1, activate.activateCounter);
        stone.SetCheckSize(1);
        // This exit comes while the count is 1 and takes it to 0.
        first.SendMessage("OnTriggerExit", stone.GetComponent<Collider>());
        Assert.Equal(0, activate.activateCounter);
        stone.SetCheckSize(2);
        first.SendMessage("OnTriggerStay", stone.GetComponent<Collider>());
        second.SendMessage("OnTriggerStay", otherStone.GetComponent<Collider>());
        Host.Run(1.1f);
        Assert.Equal(5, hidden.transform.position.y, 3);
        // Four plus clips match the four rises in the count; complete plays when it reaches 2.
        Assert.Equal(new[] { "plus", "plus", "plus", "plus", "complete" }, Played(counter));
        Assert.Equal(new[] { "secret" }, Played(hidden));
        second.SendMessage("OnTriggerExit", otherStone.GetComponent<Collider>());
        // Leaving after completion still lowers the count to 1, while the door stays up.
        Assert.Equal(1, activate.activateCounter);
    }

    /// <summary>
    /// On trigger enter, ActivateOtherObjectOnCollision acts only on an object named Key at its
    /// required size: size 1 is ignored and size 0 shows the object. The swapper reacts to a
    /// collision and both shows one object and hides another. Its required size is not set in the
    /// test, and the key is at size 0 when it hits.
    /// </summary>
    [Fact]
    public void A_named_object_at_its_size_shows_an_object_and_a_collision_swaps_one()
    {
        Manager();
        var shown = Obj("Shown");
        shown.SetActive(false);
        var gone = Obj("Gone");
        var go = Obj("Switch");
        go.AddComponent<AudioSource>();
        Add<ActivateOtherObjectOnCollision>(go, "objectName", "Key", "requiredSize", 0, "activateObject", shown, "triggerClip", new AudioClip("click"));
        var swapper = Obj("Swapper");
        swapper.AddComponent<AudioSource>();
        var shownBySwap = Obj("ShownBySwap");
        shownBySwap.SetActive(false);
        Add<ActivateOtherObjectOnCollision>(swapper, "objectName", "Key", "activateObject", shownBySwap, "deactivateObject", gone);
        var key = Scalable("Key", 1);
        Host.Frame();

        go.SendMessage("OnTriggerEnter", key.GetComponent<Collider>());
        Assert.False(shown.activeSelf);
        key.SetCheckSize(0);
        go.SendMessage("OnTriggerEnter", key.GetComponent<Collider>());
        Assert.True(shown.activeSelf);
        swapper.SendMessage("OnCollisionEnter", new Collision(key.gameObject));
        Assert.True(shownBySwap.activeSelf);
        Assert.False(gone.activeSelf);
    }

    /// <summary>
    /// Before a SteamManager exists, Ach1 stores nothing. Once one is added and a frame has run,
    /// Ach1, Ach6, Ach7 and Ach8 store their four achievements.
    /// </summary>
    [Fact]
    public void Achievements_are_stored_only_when_steam_has_started()
    {
        var manager = Manager();
        var achievements = manager.GetComponent<SteamAchievements>();
        Host.Frame();
        achievements.Ach1();
        Assert.False(Achieved("ACH_WIN_THE_GAME"));

        Steam(manager);
        Host.Frame();
        achievements.Ach1();
        achievements.Ach6();
        achievements.Ach7();
        achievements.Ach8();
        Assert.True(Achieved("ACH_WIN_THE_GAME"));
        Assert.True(Achieved("ACH_WONDERS"));
        Assert.True(Achieved("ACH_30MIN"));
        Assert.True(Achieved("ACH_TMNP"));
    }
}
