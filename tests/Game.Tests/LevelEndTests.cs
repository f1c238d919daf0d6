/*
 * Checks how monuments complete a level and how level end picks the next scene and saves progress,
 * plus objective and task-list counting. The Monument helper makes a big scalable monument and a
 * trigger target carrying monumentTargets. Persistence is checked by resetting the host, creating
 * a fresh manager and reading the counters back. Objective and task tests check that repeats of
 * the same completion are counted only once.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>Monuments and level end, objectives and task lists.</summary>
public class LevelEndTests : GameTest
{
    /// <summary>
    /// Returns a monument created at size 2 with "Monument" as its third argument, and a trigger
    /// target for it.
    /// </summary>
    static (ScaleObject monument, GameObject target) Monument(int number)
    {
        var monument = Scalable("Monument" + number, 2, "Monument");
        var target = Obj("MonumentTarget" + number);
        Add<BoxCollider>(target, "isTrigger", true);
        target.AddComponent<monumentTargets>();
        return (monument, target);
    }

    [Fact]
    public void Three_big_monuments_on_their_targets_show_the_victory_screen_and_next_level_saves_and_loads()
    {
        var manager = Manager();
        var canvas = Canvas("levelNumber", 4);
        var monuments = new[] { Monument(1), Monument(2), Monument(3) };
        Host.Frame();

        // The victory screen must stay hidden until the third monument is placed; each placed
        // monument disables its target and is frozen and locked.
        foreach (var (monument, target) in monuments)
        {
            Assert.Null(GameObject.Find("VictoryScreen"));
            target.SendMessage("OnTriggerEnter", monument.GetComponent<Collider>());
            Host.Frame();
            Assert.False(target.GetComponent<Collider>().enabled);
            Assert.True(monument.GetCantScale());
            Assert.True(monument.IsObjectStatic());
            Assert.Equal(RigidbodyConstraints.FreezeAll, monument.GetComponent<Rigidbody>().constraints);
        }
        Assert.NotNull(GameObject.Find("VictoryScreen"));

        // Selecting a level button and pressing next marks the canvas as launching; the NextLevel
        // message then loads the chosen scene.
        canvas.SetSelectedButton(Add<PlayLevel>(Obj("Level5Button"), "levelName", "Level5").gameObject);
        canvas.SetSelectedLevel();
        canvas.ButtonNextLevel();
        Assert.True(canvas.GetLaunchingLevel());
        canvas.SendMessage("NextLevel");
        Host.Frame();
        Assert.Equal("Level5", SceneManager.GetActiveScene().name);
        Assert.False(manager.IsDevLvlComplete());
        // Resetting and building a new manager reads the saved counter back as 4, the finished
        // level's number.
        Host.Reset();
        manager = Manager();
        Host.Frame();
        Assert.Equal(4, manager.GetCompletedLevelCounter());
    }

    [Fact]
    public void A_small_monument_or_one_that_leaves_does_not_complete_its_target()
    {
        var manager = Manager();
        Canvas();
        var (monument, target) = Monument(1);
        // This monument is set to size 1, so entering its target must not count, and the target
        // stays enabled.
        monument.SetCheckSize(1);
        var others = new[] { Monument(2), Monument(3) };
        Host.Frame();
        foreach (var (other, otherTarget) in others) otherTarget.SendMessage("OnTriggerEnter", other.GetComponent<Collider>());
        target.SendMessage("OnTriggerEnter", monument.GetComponent<Collider>());
        Assert.False(manager.IsDevLvlComplete());
        Assert.True(target.GetComponent<Collider>().enabled);

        // Forcing monument one complete finishes the level, and the monument leaving its target
        // undoes it.
        manager.CompleteMonumentOne();
        Assert.True(manager.IsDevLvlComplete());
        target.SendMessage("OnTriggerExit", monument.GetComponent<Collider>());
        Host.Frame();
        Assert.False(manager.IsDevLvlComplete());
        Assert.Null(GameObject.Find("VictoryScreen"));
    }

    [Fact]
    public void Golf_levels_the_last_level_and_the_demo_build_end_elsewhere()
    {
        var manager = Manager();
        // A golf level records its number in the golf counter, leaves the level counter at 0 and
        // returns to LevelSelect.
        var golf = Canvas("levelNumber", 2, "isGolfLevel", true);
        Host.Frame();
        golf.NextLevel();
        Host.Frame();
        Assert.Equal("LevelSelect", SceneManager.GetActiveScene().name);
        Assert.Equal(2, manager.GetCompletedGolfCounter());
        Assert.Equal(0, manager.GetCompletedLevelCounter());

        manager = Manager();
        // The last level (9) loads "End of Game" and saves 9.
        var last = Canvas("levelNumber", 9, "LastLevel", true);
        Host.Frame();
        last.NextLevel();
        Host.Frame();
        Assert.Equal("End of Game", SceneManager.GetActiveScene().name);
        Assert.Equal(9, manager.GetCompletedLevelCounter());

        // In the demo build, level 10 loads demoLevelName and leaves the level counter at 9.
        manager = Manager("isDemoBuild", true);
        var demo = Canvas("levelNumber", 10, "demoLevelName", "DemoEnd");
        Host.Frame();
        demo.NextLevel();
        Host.Frame();
        Assert.Equal("DemoEnd", SceneManager.GetActiveScene().name);
        Assert.Equal(9, manager.GetCompletedLevelCounter());
    }

    [Fact]
    public void Objectives_tick_the_level_once_each_and_open_the_next_level()
    {
        Manager();
        var canvas = Canvas();
        canvas.gameObject.AddComponent<AudioSource>();
        var nextLevel = Obj("NextLevel");
        nextLevel.SetActive(false);
        // Two objectives are needed before nextLevel is shown and the complete sound plays.
        Add<LevelComplete>(canvas.gameObject, "neededToComplete", 2, "nextLevel", nextLevel,
            "completeSound", new AudioClip("complete"), "ObjectiveCompleteSound", new AudioClip("objective"));
        var sizeText = Obj("SizeText");
        var box = Scalable("Box", 0);
        Add<ObjectiveOnSize>(box.gameObject, "requiredSize", 1, "objectivetext", sizeText);
        var hitText = Obj("HitText");
        var wall = Add<ObjectiveOnCollions>(Obj("Wall"), "objectName", "Ball", "objectivetext", hitText);
        Host.Frame();

        // The box reaching its required size hides its text but completes only one of two
        // objectives.
        box.DoScaleNormal();
        Host.Frame(3);
        Assert.False(sizeText.activeSelf);
        Assert.False(nextLevel.activeSelf);
        // A collision from "Rock" should not count; the text stays shown.
        wall.SendMessage("OnCollisionEnter", new Collision(Obj("Rock")));
        Host.Frame();
        Assert.True(hitText.activeSelf);
        // Two hits from "Ball" count once, giving two objective sounds and then one complete
        // sound.
        wall.SendMessage("OnCollisionEnter", new Collision(Obj("Ball")));
        wall.SendMessage("OnCollisionEnter", new Collision(Obj("Ball")));
        Host.Frame();
        Assert.False(hitText.activeSelf);
        Assert.True(nextLevel.activeSelf);
        Assert.Equal(new[] { "objective", "objective", "complete" }, Played(canvas));
    }

    [Fact]
    public void Completed_tasks_count_up_to_the_next_level_button()
    {
        var list = Obj("TaskList");
        list.AddComponent<AudioSource>();
        var button = Obj("NextLevelButton");
        button.SetActive(false);
        // Two completed tasks are needed before the next level button is shown.
        var next = Add<NextLevelButton>(Obj("NextLevel"), "numberOfTasks", 2, "nextLevelButton", button);
        CompleteTask Task(string name) => Add<CompleteTask>(UI<UnityEngine.UI.Image>(name), "completeImage", new Sprite("done"),
            "taskListButton", list, "completeSound", new AudioClip("tick"), "nextLevel", next.gameObject);
        var first = Task("Task1");
        var second = Task("Task2");
        Host.Frame();

        // Completing the same task twice counts once, so the button stays hidden.
        first.completeThisTask();
        first.completeThisTask();
        Host.Frame(2);
        Assert.Equal("done", first.GetComponent<UnityEngine.UI.Image>().sprite.name);
        Assert.False(button.activeSelf);
        second.completeThisTask();
        Host.Frame(2);
        Assert.True(button.activeSelf);
        // One tick per distinct task is expected on the task list.
        Assert.Equal(new[] { "tick", "tick" }, Played(list));
    }
}
