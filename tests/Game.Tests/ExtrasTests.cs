/*
 * Scenes are assembled from GameTest helpers and stepped with Host.Frame, Host.Run and
 * Host.PressKey; contacts and mouse releases are sent by SendMessage. The golf tests share Golf(),
 * which registers a ball prefab with Host.Prefab and places a BallSpawner that uses it, and they
 * find each spawned ball by the name GolfBall.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Tutorial, music and ambience, golf and ball spawners, trailer captions.</summary>
public class ExtrasTests : GameTest
{
    [Fact]
    public void The_tutorial_types_its_sentences_and_the_cubes_open_the_way_to_the_portal()
    {
        Manager();
        CameraAndGround();
        var text = UI<Text>("TutorialText").GetComponent<Text>();
        Add<TextTrigger>(Obj("Trigger"), "text", new TutorialText { introText = new[] { "Hi", "Go on" } });
        var typist = Obj("TutorialManager");
        typist.AddComponent<AudioSource>();
        Add<TutorialTextManager>(typist, "tutorialText", text, "typingSound", new AudioClip("type"));
        var ground = Obj("TutorialGround");
        var farSide = Obj("FarSide", "Untagged", ground);
        var firstText = Obj("FirstText");
        var nextText = Obj("NextText");
        nextText.SetActive(false);
        Add<TutorialCompletion>(ground, "otherSideOfCube", farSide, "firstTutorial", firstText, "nextTutorial", nextText);
        // Each cube has layer mask 1 in hitLayers, which selects layer 0 only, and reports to the
        // tutorial ground with the size it must reach.
        ScaleObject Cube(string name, int size, int requiredSize)
        {
            var cube = Scalable(name, size, "Object", "hitLayers", (LayerMask)1);
            Add<TutorialCube>(cube.gameObject, "tutorialGround", ground, "requiredSize", requiredSize);
            return cube;
        }
        Cube("BigCube", 2, 2);
        var normal = Cube("NormalCube", 1, 1);
        // Size 1 with required size 0, so shrinking it once meets the goal.
        var small = Cube("SmallCube", 1, 0);
        var pickText = Obj("PickText");
        var dragText = Obj("DragText");
        dragText.SetActive(false);
        Add<TutorialWhenPickedUp>(normal.gameObject, "oldTutorialText", pickText, "nextTutorialText", dragText);
        var portal = Obj("Portal");
        portal.SetActive(false);
        var closedPortal = Obj("ClosedPortal");
        var completion = Add<Completion>(Obj("PortalTrigger"), "nextLevel", portal, "closedPortal", closedPortal, "tutorialText", nextText, "smallCube", small.gameObject);

        // The sentence is typed one letter per frame: H, then Hi.
        Host.Frame();
        Assert.Equal("H", text.text);
        Host.Frame();
        Assert.Equal("Hi", text.text);
        Host.PressKey(KeyCode.Space);
        // After Space the next sentence takes five frames, one for each letter of Go on.
        Host.Frame(5);
        Assert.Equal("Go on", text.text);
        Host.PressKey(KeyCode.Space);
        // Space on the last sentence leaves it as it is.
        Host.Frame(2);
        Assert.Equal("Go on", text.text);
        Assert.Equal(3, Played(typist).Length);

        Assert.True(firstText.activeSelf);
        // By 1.1 s after the small cube shrinks, the tutorial has moved on and the far side sits
        // at local z -0.8.
        small.DoScaleSmall();
        Host.Run(1.1f);
        Assert.False(firstText.activeSelf);
        Assert.True(nextText.activeSelf);
        Assert.Equal(-0.8f, farSide.transform.localPosition.z, 3);

        Drag(normal, new Vector3(2, 0, 2));
        Host.Frame();
        Assert.False(pickText.activeSelf);
        Assert.True(dragText.activeSelf);
        // The mouse release is sent by hand to end the drag.
        normal.SendMessage("OnMouseUp");

        // Trigger messages carry the Collider, as OnTriggerEnter takes in Unity, while collision
        // messages carry a Collision.
        completion.SendMessage("OnTriggerEnter", small.GetComponent<Collider>());
        Assert.True(portal.activeSelf);
        Assert.False(closedPortal.activeSelf);
        Assert.False(nextText.activeSelf);
    }

    [Fact]
    public void Music_plays_unless_it_is_off_and_ambience_and_the_campfire_set_the_managers_clip()
    {
        var manager = Manager();
        CameraAndGround();
        var player = Obj("MusicPlayer", "MusicPlayer");
        player.AddComponent<AudioSource>();
        var music = Add<MusicPlayer>(player, "tracks", new[] { new AudioClip("track1"), new AudioClip("track2") });
        Add<Ambience>(Obj("Ambience"), "clip", new AudioClip("forest"));
        var fire = Scalable("Campfire", 1);
        Add<Campfire>(fire.gameObject, "dayClip", new AudioClip("day"), "nightClip", new AudioClip("night"));
        Host.Frame();
        var source = player.GetComponent<AudioSource>();
        Assert.True(source.isPlaying);
        Assert.Equal("track1", source.clip.name);
        // With two tracks, two skips wrap back to the first.
        music.NextTrack();
        music.NextTrack();
        Assert.Equal("track1", source.clip.name);

        var managerSource = manager.GetComponent<AudioSource>();
        // The ambience clip and the campfire's day clip both go through the manager's own
        // AudioSource.
        Assert.Equal(new[] { "forest", "day" }, Played(manager));
        fire.DoScaleBig();
        Host.Frame();
        // Growing the fire switches the manager's clip to the night one.
        Assert.Equal("night", managerSource.clip.name);
        Drag(fire, Vector3.zero);
        // Dragging puts the fire on layer 14.
        Assert.Equal(14, fire.gameObject.layer);

        // The music-off flag is set before Host.Reset, and the new player is expected to stay
        // silent.
        manager.SetMusicOff(true);
        Host.Reset();
        Manager();
        player = Obj("MusicPlayer", "MusicPlayer");
        player.AddComponent<AudioSource>();
        Add<MusicPlayer>(player, "tracks", new[] { new AudioClip("track1") });
        Host.Frame();
        Assert.False(player.GetComponent<AudioSource>().isPlaying);
    }

    /// <summary>The spawn location and its golf ball prefab.</summary>
    static GameObject Golf()
    {
        var prefab = Obj("GolfBallPrefab");
        prefab.AddComponent<AudioSource>();
        prefab.AddComponent<BoxCollider>();
        Add<GolfBall>(prefab, "objectName", "GolfBall", "normalSize", 0.5f, "spawnSound", new AudioClip("spawn"), "layerName", "Course");
        // Registering the prefab lets the spawner build balls from it; the spawner sits at (1, 2,
        // 3).
        Host.Prefab(prefab);
        var spawner = Obj("SpawnLocation");
        spawner.transform.position = new Vector3(1, 2, 3);
        Add<BallSpawner>(spawner, "golfball", prefab);
        return spawner;
    }

    [Fact]
    public void A_ball_is_spawned_and_holed_and_the_hole_launches_the_pillar()
    {
        Manager();
        var spawner = Golf();
        var pillar = Obj("Pillar");
        pillar.SetActive(false);
        pillar.AddComponent<Rigidbody>();
        var hole = Obj("Hole");
        hole.AddComponent<AudioSource>();
        Add<GolfHole>(hole, "pillar", pillar, "flag", Obj("Flag"), "flagPole", Obj("FlagPole"), "spawner", spawner,
            "tweenValue", 1f, "tweenSpeed", 0.5f, "confetti", hole.AddComponent<ParticleSystem>(),
            "completeSound", new AudioClip("complete"), "correctSound", new AudioClip("correct"));
        var course = Obj("Course");
        var platform = Obj("Platform");
        Add<StayOnLayer>(platform, "golfball", null, "parentObj", course);
        // Two frames let the first ball appear at the spawner.
        Host.Frame(2);
        var ball = GameObject.Find("GolfBall");
        Assert.Equal(new Vector3(1, 2, 3), ball.transform.position);
        // Within 0.4 s the new ball grows to its normalSize of 0.5 and plays the spawn sound.
        Host.Run(0.4f);
        Near(Vector3.one * 0.5f, ball.transform.localScale);
        Assert.Equal(new[] { "spawn" }, Played(ball));

        // The platform's golfball was null when added, since no ball existed yet, so it is set
        // now.
        Host.Set(platform.GetComponent<StayOnLayer>(), "golfball", ball);
        platform.SendMessage("OnTriggerStay", ball.GetComponent<Collider>());
        Assert.Same(course.transform, ball.transform.parent);
        Add<StayOnLayer>(course, "golfball", ball).SendMessage("OnTriggerExit", ball.GetComponent<Collider>());
        ball.SendMessage("OnTriggerExit", course.AddComponent<BoxCollider>());
        // Leaving the course puts the ball back under the object named Objects.
        Assert.Same(GameObject.Find("Objects").transform, ball.transform.parent);

        hole.SendMessage("OnTriggerStay", ball.GetComponent<Collider>());
        // Three frames after the ball stays in the hole, it is gone and the pillar is active and
        // moving up; the physics stub has no gravity, so that upward velocity stays.
        Host.Frame(3);
        Assert.Null(GameObject.Find("GolfBall"));
        Assert.True(pillar.activeSelf);
        Assert.True(pillar.GetComponent<Rigidbody>().velocity.y > 0);
        Assert.True(hole.GetComponent<ParticleSystem>().isPlaying);
        Assert.Equal(new[] { "complete", "correct" }, Played(hole));
    }

    [Fact]
    public void A_ball_that_falls_off_shrinks_away_and_the_next_one_comes()
    {
        Manager();
        Golf();
        Host.Frame(2);
        var ball = GameObject.Find("GolfBall");
        // Touching an object named BottomLayer counts as falling off.
        ball.SendMessage("OnCollisionEnter", new Collision(Obj("BottomLayer")));
        Host.Run(0.6f);
        // After 0.6 s the old ball is destroyed and a different GolfBall has been spawned.
        Assert.False(ball);
        var next = GameObject.Find("GolfBall");
        Assert.NotNull(next);
        Assert.NotSame(ball, next);
    }

    [Fact]
    public void The_secret_starter_hole_saves_golf_progress_and_opens_level_select()
    {
        var manager = Manager();
        var canvas = Canvas();
        var hole = Obj("Hole");
        hole.AddComponent<AudioSource>();
        Add<GolfHole>(hole, "flag", Obj("Flag"), "flagPole", Obj("FlagPole"), "canvas", canvas.gameObject,
            "confetti", hole.AddComponent<ParticleSystem>(), "secretStarter", true);
        // A plain object named GolfBall is all the hole gets here; no spawner is set.
        var ball = Obj("GolfBall");
        ball.AddComponent<BoxCollider>();
        Host.Frame();
        hole.SendMessage("OnTriggerStay", ball.GetComponent<Collider>());
        Host.Frame();
        Assert.False(ball);
        // The secret starter hole raises the golf counter from 0 to 1 and asks the canvas for
        // level select.
        Assert.Equal(1, manager.GetCompletedGolfCounter());
        Assert.True(canvas.GetComponent<Animator>().GetBool("LevelSelect"));
    }

    [Fact]
    public void The_cannonball_locks_the_house_until_it_respawns_and_the_coaster_cart_lands()
    {
        Manager();
        Golf();
        var house = Scalable("House");
        var cannon = Add<CannonBallTransform>(Obj("HouseTrigger"), "house", house.gameObject, "timerValue", 1f);
        Host.Frame(2);
        var ball = GameObject.Find("GolfBall");
        // Renamed so the house trigger treats it as the cannonball.
        ball.name = "CannonBall";
        Host.Frame();
        cannon.SendMessage("OnTriggerStay", ball.GetComponent<Collider>());
        Host.Frame();
        Assert.True(house.GetCantScale());
        // The house is locked until timerValue, 1 s, has passed, and the ball is gone 0.6 s later.
        Host.Run(1.1f);
        Assert.False(house.GetCantScale());
        Host.Run(0.6f);
        Assert.False(ball);

        var prefab = Obj("Cart");
        prefab.AddComponent<AudioSource>();
        prefab.AddComponent<Rigidbody>();
        var fakePillar = Obj("FakePillar");
        var cartPillar = Obj("CartPillar");
        cartPillar.SetActive(false);
        Add<CoasterCart>(prefab, "speed", 1f, "bars", Obj("Bars"), "fakePillar", fakePillar, "cartPillar", cartPillar, "correctSound", new AudioClip("correct"));
        Add<BallSpawner>(Obj("CartSpawnPoint"), "golfball", Host.Prefab(prefab));
        Host.Frame();
        // Instantiated objects get the (Clone) suffix, as in Unity.
        var cart = GameObject.Find("Cart(Clone)");
        Host.Run(1);
        // With speed 1, one second takes the cart about one unit down from the spawn point.
        Assert.Equal(-1, cart.transform.position.y, 1);
        Near(Vector3.one * 2, cart.transform.localScale);
        var land = Obj("LandPoint");
        land.transform.position = new Vector3(0, -3, 0);
        // Reaching the land point at y -3 puts the cart there within 0.5 s, swaps the fake pillar
        // for the cart pillar and scales the new pillar to 0.15.
        cart.SendMessage("OnTriggerEnter", land.AddComponent<BoxCollider>());
        Host.Run(0.5f);
        Assert.Equal(new Vector3(0, -3, 0), cart.transform.position);
        Assert.True(cartPillar.activeSelf);
        Assert.False(fakePillar.activeSelf);
        Near(Vector3.one * 0.15f, cartPillar.transform.localScale);
    }

    [Fact]
    public void Function_keys_switch_the_trailer_captions()
    {
        var go = Obj("Trailer");
        go.AddComponent<AudioSource>();
        var trailer = go.AddComponent<TrailerIntro>();
        // TrailerIntro's fields are public, so they are assigned directly.
        trailer.sizeable = Obj("Sizeable");
        trailer.otherText = Obj("OtherText");
        trailer.puzzle = Obj("Puzzle");
        trailer.explore = Obj("Explore");
        trailer.resize = Obj("Resize");
        trailer.clip = new AudioClip("pop");
        foreach (var caption in new[] { trailer.puzzle, trailer.explore, trailer.resize }) caption.SetActive(false);
        trailer.sizeable.transform.localScale = Vector3.zero;
        Host.Frame();

        // F1 grows the sizeable caption from 0 to full scale within 0.3 s.
        Host.PressKey(KeyCode.F1);
        Host.Run(0.3f);
        Near(Vector3.one, trailer.sizeable.transform.localScale);
        Host.PressKey(KeyCode.F2);
        Host.Frame();
        Assert.True(trailer.puzzle.activeSelf);
        // Each caption key shows its own caption and hides the one before.
        Host.PressKey(KeyCode.F3);
        Host.Frame();
        Assert.True(trailer.explore.activeSelf);
        Assert.False(trailer.puzzle.activeSelf);
        Host.PressKey(KeyCode.F4);
        Host.Run(0.3f);
        Assert.True(trailer.resize.activeSelf);
        Assert.False(trailer.explore.activeSelf);
        Near(Vector3.one * 3, trailer.otherText.transform.localScale);
        // Four keys, four sounds.
        Assert.Equal(4, Played(go).Length);
    }
}
