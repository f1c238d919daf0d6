/*
 * Checks the temple and slot puzzle scripts by building small scenes of game objects, wiring their
 * components through name/value field pairs, and driving them with trigger messages, scale changes
 * and simulated time. The tests pass one frame after setup, then send the event under test, then
 * advance time with Host.Run before asserting on positions, scales, active flags, physics state
 * and the clips that were played. How long Host.Run advances decides which stage of a timed
 * sequence the asserts see, so the durations and the asserted values must change together. The
 * constructor builds a manager object that the time machine test reads back.
 */
using UnityEngine;
using Xunit;

/// <summary>Slots, temples and the time machine.</summary>
public class TempleTests : GameTest
{
    /// <summary>
    /// Held so the time machine test can check which clip the time machine puts on the manager's
    /// AudioSource.
    /// </summary>
    readonly GameManagerWorld manager;

    public TempleTests()
    {
        // xUnit builds a new test class instance for each fact, so every test gets its own
        // manager.
        manager = Manager();
    }

    [Fact]
    public void Locked_in_mirror_columns_at_their_sizes_light_the_beam_and_turn_medusa_to_stone()
    {
        // The first column starts locked in and at size 1, which is the otherRequiredSize the last
        // column checks, so only the last column's size and slot decide the outcome.
        var first = Scalable("FirstColumn", 1);
        Add<Mirrors>(first.gameObject, "start", true, "lockedIn", true, "line", Obj("FirstLine"));
        var last = Scalable("LastColumn", 1);
        var beam = Hidden("Beam");
        var medusa = Scalable("Medusa", 0);
        var normal = Obj("NormalMedusa");
        var statue = Hidden("MedusaStatue");
        var broken = Hidden("BrokenMedusa");
        var pillar = Hidden("Pillar");
        Add<BreakMedusa>(statue, "brokenMedusa", broken, "pillar", pillar, "source", medusa.GetComponent<AudioSource>(), "breakingSound", new AudioClip("break"));
        // The last column needs size 2 and also points at the first column, so the beam needs both
        // columns to be right.
        Add<Mirrors>(last.gameObject, "column", first.gameObject, "line", beam, "otherRequiredSize", 1, "requiredSize", 2, "lastColumn", true,
            "medusa", medusa.gameObject, "normalMedusa", normal, "medusaStatue", statue, "shineSound", new AudioClip("shine"));
        var timeObj = Obj("Time");
        // Disabled so its own per-frame behaviour stays out of this test while LockInColumn still
        // gets an object for timeObj.
        Add<DeactivateParts>(timeObj).enabled = false;
        var socket = Obj("Socket");
        socket.AddComponent<BoxCollider>();
        socket.transform.position = new Vector3(4, 0, 0);
        var icon = Obj("Icon");
        // The socket reacts to this collider part of the column rather than to the column's root
        // object.
        var columnCol = Part(last);
        Add<LockInColumn>(socket, "column", last.gameObject, "columnCol", columnCol.gameObject, "timeObj", timeObj, "icon", icon, "correctSound", new AudioClip("correct"));
        // One frame before any event gives the wired components a chance to initialize.
        Host.Frame();

        // Reaching the required size alone must not light the beam, because the column is not yet
        // in the socket.
        last.DoScaleBig();
        Host.Frame();
        Assert.False(beam.activeSelf);
        // After 0.4 s the column sits at the socket's position (4, 0, 0) and is static. The
        // socket's collider is off, the icon has shrunk to 0.01, and the beam and statue have
        // replaced the normal medusa. The clips must play in the order correct, then shine.
        socket.SendMessage("OnTriggerEnter", columnCol);
        Host.Run(0.4f);
        Assert.Equal(new Vector3(4, 0, 0), last.transform.position);
        Assert.True(last.IsObjectStatic());
        Assert.False(socket.GetComponent<Collider>().enabled);
        Near(Vector3.one * 0.01f, icon.transform.localScale);
        Assert.True(beam.activeSelf);
        Assert.True(statue.activeSelf);
        Assert.False(normal.activeSelf);
        Assert.Equal(1, medusa.GetSize());
        Assert.Equal(new[] { "correct", "shine" }, Played(last));

        // Another 1.6 s, so 2.0 s after locking in, the statue gives way to the broken medusa and
        // the pillar.
        Host.Run(1.6f);
        Assert.True(broken.activeSelf);
        Assert.True(pillar.activeSelf);
        Assert.False(statue.activeSelf);

        // Shrinking the locked column back to normal turns the beam off again, so the beam follows
        // the size even after the column is placed.
        last.DoScaleNormal();
        Host.Frame();
        Assert.False(beam.activeSelf);
    }

    [Fact]
    public void A_placed_note_block_plays_when_its_head_is_resized_and_five_notes_raise_the_temple_top()
    {
        var temple = Sound("MusicTemple");
        var top = Obj("TempleTop");
        var templeScript = Add<SmallMusicTemple>(temple, "templeTop", top, "correctSound", new AudioClip("correct"));
        // The counter starts at 3 so that the placement (to 4) and one played note (to 5) reach
        // the count that raises the temple top.
        templeScript.completeCounter = 3;
        var block = Scalable("NoteBlock", 1);
        var blockCol = Sound("NoteCol", block.gameObject);
        // The point's trigger messages below pass this collider, so the note block's collider
        // object needs one.
        blockCol.AddComponent<BoxCollider>();
        var head = Scalable("Head", 1);
        var open = Hidden("TrapdoorOpen");
        var closed = Obj("TrapdoorClosed");
        // The note block's head has to reach requiredSize 2 for the note to sound.
        Add<Noteblock>(blockCol, "head", head.gameObject, "flute", Obj("Flute"), "trapdoorOpen", open, "trapdoorClosed", closed, "wind", blockCol.AddComponent<ParticleSystem>(),
            "temple", temple, "requiredSize", 2, "order", 4, "windSound", new AudioClip("wind"));
        var point = Sound("NotePoint");
        point.transform.position = new Vector3(0, 0, 3);
        Add<NotBlockPoint>(point, "noteblock", block.gameObject, "noteBlockScript", blockCol, "temple", temple, "correctSound", new AudioClip("correct"));
        Host.Frame();

        // Two stay messages, yet the counter goes from 3 to 4 and not 5, which shows a placed
        // block counts once. The block is moved to the point (0, 0, 3), can no longer scale, and
        // the trapdoor switches to open.
        point.SendMessage("OnTriggerStay", blockCol.GetComponent<Collider>());
        point.SendMessage("OnTriggerStay", blockCol.GetComponent<Collider>());
        Host.Frame();
        Assert.Equal(4, templeScript.GetCounter());
        Assert.Equal(new Vector3(0, 0, 3), block.transform.position);
        Assert.True(block.GetCantScale());
        Assert.True(open.activeSelf);
        Assert.False(closed.activeSelf);

        // Resizing the head plays the note: after 0.6 s the counter reaches 5 and the wind
        // particles are playing.
        head.DoScaleBig();
        Host.Run(0.6f);
        Assert.Equal(5, templeScript.GetCounter());
        Assert.True(blockCol.GetComponent<ParticleSystem>().isPlaying);
        // After one more second the temple top has risen to local y 3 and the trapdoor is closed
        // again. The temple's correct clip appears once.
        Host.Run(1);
        Assert.Equal(3, top.transform.localPosition.y, 3);
        Assert.True(closed.activeSelf);
        Assert.Equal(new[] { "correct" }, Played(temple));
    }

    [Fact]
    public void The_small_pearl_opens_the_clam()
    {
        var pearl = Scalable("Pearl", 1);
        var jaw = Obj("Jaw");
        var pillar = Hidden("Pillar");
        var clam = Sound("Clam");
        Add<Pearl>(clam, "lowerJaw", jaw, "pillar", pillar, "pearl", pearl.gameObject, "correctSound", new AudioClip("correct"), "chestOpen", new AudioClip("open"));
        Host.Frame();
        // At size 1 the pearl does not open the clam, so the pillar stays hidden.
        clam.SendMessage("OnTriggerStay", Part(pearl));
        Assert.False(pillar.activeSelf);
        // After shrinking to 0, the second collider under the pearl triggers the clam.
        pearl.SetCheckSize(0);
        clam.SendMessage("OnTriggerStay", pearl.GetComponentsInChildren<Collider>()[1]);
        // After 1.1 s the pearl is parented under the clam, its collider has moved to layer 11,
        // and the pearl is locked. The jaw has turned to 75 degrees on x and the pillar has grown
        // to 0.2.
        Host.Run(1.1f);
        Assert.Same(clam.transform, pearl.transform.parent);
        Assert.Equal(11, pearl.GetComponentsInChildren<Collider>()[1].gameObject.layer);
        Locked(pearl);
        Assert.Equal(75, jaw.transform.localEulerAngles.x, 1);
        Near(Vector3.one * 0.2f, pillar.transform.localScale);
    }

    [Fact]
    public void Three_big_snakes_with_their_rubies_open_the_small_temple()
    {
        var temple = Obj("SmallTemple");
        var top = Obj("TopHalf");
        var templeScript = Add<SmallTemple>(temple, "topHalf", top);
        var snakes = new ScaleObject[3];
        for (int i = 0; i < 3; i++)
        {
            // All snakes start at size 2, and RubySnake compares that against the snake's check
            // size.
            snakes[i] = Scalable("Snake" + i, 2);
            Add<RubySnake>(snakes[i].gameObject, "rubyPoint", Obj("RubyPoint" + i), "rubyTargetComplete", Hidden("Complete" + i), "rubyBallSound", new AudioClip("ruby"));
        }
        // Snake 0 is set to check size 1, so of the three balls only those for snakes 1 and 2 are
        // taken: the counter is 2 and ball 0's collider stays enabled.
        snakes[0].SetCheckSize(1);
        Host.Frame();
        var balls = new Collider[3];
        for (int i = 0; i < 3; i++)
        {
            balls[i] = Obj("RubyBall").AddComponent<BoxCollider>();
            // The balls get a collider and a rigidbody before they are handed to the snakes'
            // trigger.
            balls[i].gameObject.AddComponent<Rigidbody>();
            snakes[i].SendMessage("OnTriggerStay", balls[i]);
        }
        Assert.Equal(2, templeScript.rubyCounter);
        Assert.True(balls[0].enabled);
        // With its check size back at 2, snake 0 takes its ball: the ball's collider is disabled
        // and the ball is parented to RubyPoint0.
        snakes[0].SetCheckSize(2);
        snakes[0].SendMessage("OnTriggerStay", balls[0]);
        Assert.False(balls[0].enabled);
        Assert.Equal("RubyPoint0", balls[0].transform.parent.name);
        // With all three rubies in place, after 3 s the temple's top half has risen to local y
        // 1.5.
        Host.Run(3);
        Assert.Equal(1.5f, top.transform.localPosition.y, 1);
        // Resetting sets the public counter straight back to zero.
        templeScript.ResetRubyCounter();
        Assert.Equal(0, templeScript.rubyCounter);
    }

    [Fact]
    public void The_big_scarab_cone_opens_the_lid_until_it_shrinks_or_leaves()
    {
        var lid = Obj("Lid");
        var holder = Sound("ConeHolder");
        holder.transform.position = new Vector3(1, 0, 1);
        Add<ScarabCones>(holder, "lid", lid, "correctSound", new AudioClip("correct"));
        var cone = Scalable("ScarabCone", 2);
        Host.Frame();
        // The player's collider is sent first, and the asserts below show it does not stop the
        // cone from being taken afterwards.
        holder.SendMessage("OnTriggerStay", Col(Obj("Player")));
        holder.SendMessage("OnTriggerStay", Part(cone));
        // After 1.1 s the size 2 cone sits at the holder's position (1, 0, 1) and the lid has slid
        // to local z 3.
        Host.Run(1.1f);
        Assert.Equal(new Vector3(1, 0, 1), cone.transform.position);
        Assert.Equal(3, lid.transform.localPosition.z, 3);
        // At size 1 the same cone no longer holds the lid: 1.1 s later the lid is back at z 0.
        cone.SetCheckSize(1);
        holder.SendMessage("OnTriggerStay", cone.GetComponentsInChildren<Collider>()[1]);
        Host.Run(1.1f);
        Assert.Equal(0, lid.transform.localPosition.z, 3);
    }

    [Fact]
    public void Two_runes_on_their_targets_raise_the_stump()
    {
        var stump = Obj("Stump");
        var light1 = Hidden("Light1");
        var light2 = Hidden("Light2");
        Add<Stump>(stump, "correctLight1", light1, "correctLight2", light2);
        for (int i = 0; i < 2; i++)
        {
            var target = Sound("RuneTarget" + i);
            Add<StumpTargets>(target, "stump", stump, "completeLight", Hidden("Complete" + i), "correctSound", new AudioClip("correct"));
            // A frame per target lets the newly added target initialize before it gets its rune.
            Host.Frame();
            target.SendMessage("OnTriggerStay", Obj("Rune").AddComponent<BoxCollider>());
            // The first rune lights only light1, and the second lights light2 as well, which is
            // what i == 1 checks.
            Host.Frame(2);
            Assert.True(light1.activeSelf);
            Assert.Equal(i == 1, light2.activeSelf);
        }
        // Once both runes are in, the stump moves to local z 2 within 0.6 s.
        Host.Run(0.6f);
        Assert.Equal(2, stump.transform.localPosition.z, 3);
    }

    /// <summary>A temple plate with three levels that move on Z, or on Y for a goY plate.</summary>
    static (GameObject plate, GameObject[] levels, GameObject cube) TemplePlate(bool goY)
    {
        // The up positions are 1, 2, 3 and the down positions -1, -2, -3, so an assert on a
        // level's coordinate shows both which axis it moved on and which end it reached.
        var levels = new[] { Obj("Level1"), Obj("Level2"), Obj("Level3") };
        var plate = Sound("Plate");
        plate.AddComponent<BoxCollider>();
        var cube = Obj("TempleCube");
        Add<TempleLevels>(plate, "level1", levels[0], "level2", levels[1], "level3", levels[2], "correctLight", Hidden("Light"), "goY", goY,
            "level1UpPos", 1f, "level2UpPos", 2f, "level3UpPos", 3f, "level1DownPos", -1f, "level2DownPos", -2f, "level3DownPos", -3f, "templeCube", cube);
        return (plate, levels, cube);
    }

    [Fact]
    public void Temple_levels_rise_with_the_treasure_and_come_down_on_the_same_axis()
    {
        // goY is true, so the levels here move on Y.
        var (plate, levels, _) = TemplePlate(true);
        var treasure = Scalable("Treasure", 1);
        Host.Frame();
        // After 1.1 s on the plate, the treasure has raised level 1 to y 1 and level 2 to y 2,
        // while level 3 sits at its down position, -3.
        plate.SendMessage("OnTriggerStay", treasure.GetComponent<Collider>());
        Host.Run(1.1f);
        Assert.Equal(1, levels[0].transform.localPosition.y, 3);
        Assert.Equal(2, levels[1].transform.localPosition.y, 3);
        Assert.Equal(-3, levels[2].transform.localPosition.y, 3);

        // Leaving the plate sends levels 1 and 2 down to -1 and -2 on Y. Level 1's z stays 0, so
        // the descent uses the same axis as the rise.
        plate.SendMessage("OnTriggerExit", treasure.GetComponent<Collider>());
        Host.Run(1.1f);
        Assert.Equal(-1, levels[0].transform.localPosition.y, 3);
        Assert.Equal(-2, levels[1].transform.localPosition.y, 3);
        Assert.Equal(0, levels[0].transform.localPosition.z, 3);
    }

    [Fact]
    public void Each_treasure_pad_counts_once_and_two_pads_complete_the_temple()
    {
        // goY is false here, so the final level is checked on Z.
        var (plate, levels, cube) = TemplePlate(false);
        GameObject Pad(string name)
        {
            var pad = Sound(name);
            Add<PushableTarget>(pad, "templeTarget", plate, "completeLight", Hidden(name + "Light"), "clip", new AudioClip("pad"), "source", pad.GetComponent<AudioSource>());
            return pad;
        }
        var first = Pad("Pad1");
        var second = Pad("Pad2");
        // The chest is the pushed treasure that the pads respond to.
        var chest = Obj("Chest", "PushTreasure").AddComponent<BoxCollider>();
        Host.Frame();
        // Five stay messages on the same pad play its clip once and leave the plate's collider
        // enabled, so one pad neither counts twice nor completes the temple.
        for (int i = 0; i < 5; i++)
        {
            first.SendMessage("OnTriggerStay", chest);
            Host.Frame();
        }
        Assert.True(plate.GetComponent<Collider>().enabled);
        Assert.Equal(new[] { "pad" }, Played(first));

        // The second pad completes the temple. After 2.1 s the plate's collider is off, level 3
        // has reached z -3, and the temple cube is above y 9.5.
        second.SendMessage("OnTriggerStay", chest);
        Host.Run(2.1f);
        Assert.False(plate.GetComponent<Collider>().enabled);
        Assert.Equal(-3, levels[2].transform.localPosition.z, 3);
        Assert.True(cube.transform.localPosition.y > 9.5f);
    }

    [Fact]
    public void The_weight_on_the_button_opens_the_door_by_its_size()
    {
        var door = Obj("Door");
        var middle = Obj("Middle");
        middle.transform.position = new Vector3(0, 1, 0);
        var button = Obj("Button");
        // Small and big tween values are given separately, so the size 2 weight below must pick
        // the big ones: 0.5 for the button and 8 for the door.
        Add<WeightButton>(button, "tweenValueSmall", 0.1f, "tweenValueBig", 0.5f, "doorTweenSmall", 4f, "doorTweenBig", 8f, "tweenTime", 0.5f, "middlePoint", middle, "door", door);
        var weight = Scalable("Weight", 2);
        var col = Part(weight, "Weights");
        // The collider part is tagged Weights before the button sees it.
        col.tag = "Weights";
        Host.Frame();
        // After 0.6 s the weight has been moved to the middle point (0, 1, 0), the button is
        // pressed to z 0.5, and the door is at y 8.
        button.SendMessage("OnTriggerStay", col);
        Host.Run(0.6f);
        Assert.Equal(new Vector3(0, 1, 0), weight.transform.position);
        Assert.Equal(0.5f, button.transform.localPosition.z, 3);
        Assert.Equal(8, door.transform.localPosition.y, 3);
        // When the weight leaves, the door does not drop to 0; after 0.6 s it stands at local y
        // 4.9.
        button.SendMessage("OnTriggerExit", col);
        Host.Run(0.6f);
        Assert.Equal(4.9f, door.transform.localPosition.y, 3);
    }

    [Fact]
    public void The_big_pot_on_the_fire_boils_up_the_pillar()
    {
        var fire = Scalable("Fire", 1);
        var firePoint = Obj("FirePoint");
        firePoint.transform.position = new Vector3(2, 0, 0);
        var pot = Scalable("Pot", 2);
        var openPot = Sound("OpenPot");
        var water = Obj("Water");
        var pillar = Obj("Pillar");
        Add<CookingPot>(pot.gameObject, "water", water, "openPot", openPot, "pillar", pillar, "firePoint", firePoint, "fire", fire.gameObject,
            "boilingSmoke", pot.gameObject.AddComponent<ParticleSystem>(), "correctSound", new AudioClip("correct"), "waterBoiling", new AudioClip("boil"));
        Host.Frame();
        // Two stay messages with the fire point's collider, yet the pot and the open pot each play
        // their clip once.
        pot.SendMessage("OnTriggerStay", firePoint.AddComponent<BoxCollider>());
        pot.SendMessage("OnTriggerStay", firePoint.GetComponent<Collider>());
        // After 4.1 s the pot sits at the fire point (2, 0, 0) with a kinematic rigidbody. The
        // water has scaled to 0.3 on z and the pillar has grown to 0.2.
        Host.Run(4.1f);
        Assert.Equal(new Vector3(2, 0, 0), pot.transform.position);
        Assert.True(pot.GetComponent<Rigidbody>().isKinematic);
        Assert.Equal(0.3f, water.transform.localScale.z, 3);
        Near(Vector3.one * 0.2f, pillar.transform.localScale);
        Assert.Equal(new[] { "correct" }, Played(pot));
        Assert.Equal(new[] { "boil" }, Played(openPot));
        // Leaving the fire point makes the pot's rigidbody dynamic again.
        pot.SendMessage("OnTriggerExit", firePoint.GetComponent<Collider>());
        Assert.False(pot.GetComponent<Rigidbody>().isKinematic);
    }

    [Fact]
    public void The_normal_cork_stops_the_whale_and_its_animation_events_launch_it_again()
    {
        var whale = Sound("Whale");
        var animator = whale.AddComponent<Animator>();
        var cork = Scalable("Cork", 1);
        var bubbles = Obj("Bubbles");
        var hole = Obj("Blowhole");
        hole.AddComponent<BoxCollider>();
        hole.transform.position = new Vector3(0, 3, 0);
        Add<Blowhole>(hole, "whale", whale, "cork", cork.gameObject, "bubbles", bubbles, "corkSound", new AudioClip("cork"));
        var pillar = Scalable("Pillar", 1);
        // The pillar starts inactive so that SetPillarActive can be seen to turn it on.
        pillar.gameObject.SetActive(false);
        Add<Whale>(whale, "pillar", pillar.gameObject, "nullObject", Obj("Null"), "cork", cork.gameObject, "blowhole", hole, "bubbles", bubbles,
            "bubbleBurst", whale.AddComponent<ParticleSystem>(), "corkReleaseSound", new AudioClip("release"));
        Host.Frame();
        // A player collider arrives first and does not block the cork that follows.
        hole.SendMessage("OnTriggerStay", Col(Obj("Player")));
        // The size 1 cork plugs the hole within a frame. The animator's Stuck flag is set, the
        // bubbles stop, and the cork is locked at the hole's position (0, 3, 0).
        hole.SendMessage("OnTriggerStay", Part(cork));
        Host.Frame();
        Assert.True(animator.GetBool("Stuck"));
        Assert.False(bubbles.activeSelf);
        Locked(cork);
        Assert.Equal(new Vector3(0, 3, 0), cork.transform.position);

        // These messages stand in for the whale animation's events and are sent in the order its
        // sequence would raise them.
        whale.SendMessage("SetPillarActive");
        Assert.True(pillar.gameObject.activeSelf);
        whale.SendMessage("SetStuckFalse");
        // After launchCork the cork is unlocked and moving upward, Stuck is cleared and the
        // bubbles are back.
        whale.SendMessage("launchCork");
        Host.Frame();
        Assert.False(animator.GetBool("Stuck"));
        Assert.True(bubbles.activeSelf);
        Locked(cork, false);
        Assert.True(cork.GetComponent<Rigidbody>().velocity.y > 0);
        // SetPillarFalse leaves the blowhole's collider enabled, so the hole can take the cork
        // again.
        whale.SendMessage("SetPillarFalse");
        Assert.True(hole.GetComponent<Collider>().enabled);
    }

    [Fact]
    public void The_ant_digs_out_once_the_leaf_burns_and_takes_the_small_bread_which_is_locked()
    {
        var leaf = Scalable("Leaf");
        var burning = Add<LeafDestroy>(leaf.gameObject, "fire", leaf.gameObject.AddComponent<ParticleSystem>());
        var ant = Sound("Ant");
        var target = Hidden("BreadTarget");
        Add<Ant>(ant, "leaf", leaf.gameObject, "dirt", ant.AddComponent<ParticleSystem>(), "breadTarget", target, "digSound", new AudioClip("dig"));
        var bread = Scalable("Bread", 0);
        var mouth = Obj("AntMouth");
        mouth.transform.position = new Vector3(3, 1, 0);
        var pillar = Hidden("Pillar");
        // The pillar needs a rigidbody because the end of the test checks its upward velocity.
        pillar.AddComponent<Rigidbody>();
        Add<Bread>(target, "bread", bread.gameObject, "antMouth", mouth, "ant", ant, "dirt", target.AddComponent<ParticleSystem>(), "pillar", pillar,
            "correctSound", new AudioClip("correct"));
        Host.Frame();
        // Burning the leaf sets off the ant's dig. After 3.5 s the bread target is shown at scale
        // 4 and the ant has grown to 0.6.
        burning.SetBurning();
        Host.Run(3.5f);
        Assert.True(target.activeSelf);
        Near(Vector3.one * 4, target.transform.localScale);
        Near(Vector3.one * 0.6f, ant.transform.localScale);

        // Again a player collider first, then the bread, which is size 0.
        target.SendMessage("OnTriggerStay", Col(Obj("Player")));
        target.SendMessage("OnTriggerStay", Part(bread));
        // In one frame the bread is parented to the ant's mouth at (3, 1, 0) and locked. Hovering
        // over it then leaves the cursor texture null.
        Host.Frame();
        Assert.Same(mouth.transform, bread.transform.parent);
        Assert.Equal(new Vector3(3, 1, 0), bread.transform.position);
        Locked(bread);
        bread.SendMessage("OnMouseOver");
        Assert.Null(Cursor.texture);
        // After 3.2 s the target's dirt particles are playing, the ant has shrunk below 0.02, and
        // the pillar is active and moving up.
        Host.Run(3.2f);
        Assert.True(target.GetComponent<ParticleSystem>().isPlaying);
        Assert.True(ant.transform.localScale.x < 0.02f);
        Assert.True(pillar.activeSelf);
        Assert.True(pillar.GetComponent<Rigidbody>().velocity.y > 0);
    }

    [Fact]
    public void The_big_cork_makes_the_volcano_erupt_and_calming_it_silences_the_easter_head()
    {
        var head = Scalable("EasterHead", 1);
        Add<EasterHead>(head.gameObject, "wind", head.gameObject.AddComponent<ParticleSystem>(), "highNote", new AudioClip("high"), "midNote", new AudioClip("mid"), "lowNote", new AudioClip("low"));
        var volcano = Obj("Volcano");
        var animator = volcano.AddComponent<Animator>();
        var cork = Scalable("Cork", 2);
        var corkModel = Obj("CorkModel").AddComponent<BoxCollider>();
        var smoke = Obj("Smoke");
        var headTop = Obj("HeadTop", "Untagged", head.gameObject);
        // The head top and the tree top start kinematic so the later asserts can show the calm
        // sequence changing them.
        headTop.AddComponent<Rigidbody>().isKinematic = true;
        var tree = Obj("Tree");
        tree.AddComponent<BoxCollider>();
        var treeTop = Obj("TreeTop", "Untagged", tree);
        treeTop.AddComponent<Rigidbody>().isKinematic = true;
        var volcanoPillar = Hidden("VolcanoPillar");
        volcanoPillar.AddComponent<Rigidbody>();
        var crater = Sound("Crater");
        Add<Vulcano>(crater, "cork", cork.gameObject, "corkModel", corkModel.gameObject, "vulcano", volcano, "smoke", smoke, "transformPoint", Obj("Point"),
            "cam", Obj("Camera"), "volcanoPillar", volcanoPillar, "volcanoEruption", crater.AddComponent<ParticleSystem>(), "easterHeadTop", headTop,
            "easterHead", head.gameObject, "treetop", treeTop, "tree", tree);
        Host.Frame();
        // Growing the easter head plays the mid note and then the low note.
        head.DoScaleBig();
        Host.Frame();
        Assert.Equal(new[] { "mid", "low" }, Played(head));

        // The size 2 cork sets Erupt on the volcano's animator, hides the smoke, and disables the
        // cork model's collider.
        crater.SendMessage("OnTriggerStay", Part(cork));
        Host.Frame();
        Assert.True(animator.GetBool("Erupt"));
        Assert.False(smoke.activeSelf);
        Assert.False(corkModel.enabled);
        // These three messages take the place of the eruption animation's events.
        crater.SendMessage("CalmVulcano");
        crater.SendMessage("ActivatePillar");
        crater.SendMessage("SetCorkColliderActive");
        // Afterwards Erupt is cleared and the cork is thrown upward. The head top is unparented,
        // the tree top becomes dynamic, the volcano pillar shows, and the cork can scale again.
        Host.Frame();
        Assert.False(animator.GetBool("Erupt"));
        Assert.True(cork.GetComponent<Rigidbody>().velocity.y > 0);
        Assert.Null(headTop.transform.parent);
        Assert.False(treeTop.GetComponent<Rigidbody>().isKinematic);
        Assert.True(volcanoPillar.activeSelf);
        Assert.False(cork.GetCantScale());
        // Shrinking the head now plays nothing new: the played list is still just mid and low, so
        // calming the volcano silences the head.
        head.DoScaleSmall();
        Host.Frame();
        Assert.Equal(new[] { "mid", "low" }, Played(head));
    }

    [Fact]
    public void The_conduit_at_its_size_sets_the_time_machine_which_shows_that_times_objects()
    {
        var machine = Sound("TimeMachine");
        var ground = Obj("Ground");
        ground.AddComponent<MeshRenderer>();
        var times = new[] { Obj("Time1"), Obj("Time2"), Obj("Time3") };
        Add<TimeMachine>(machine, "time1", times[0], "time2", times[1], "time3", times[2], "time1Particles", Hidden("P1"), "time2Particles", Hidden("P2"),
            "time3Particles", Hidden("P3"), "PortalParticles", Obj("Portal"), "ground", ground, "ground0", new Material("ground0"), "ground1", new Material("ground1"),
            "ambient1", new AudioClip("ambient1"), "portalAmbient", new AudioClip("portal"), "openParticles", machine.AddComponent<ParticleSystem>(), "closeParticles", machine.AddComponent<ParticleSystem>());
        var era = Hidden("Era1");
        // This era object is shown only while the machine is at time 1, the same requiredTime as
        // the parts below.
        Add<DeactivateTime>(Obj("EraSwitch"), "timeMachine", machine, "time", era, "requiredTime", 1);
        var part = Obj("EraPart");
        var parts = Add<DeactivateParts>(Obj("Parts"), "timeMachine", machine, "requiredTime", 1);
        var conduit = Scalable("Conduit", 1);
        Add<PickUpObject>(conduit.gameObject);
        var slot = Sound("Slot");
        slot.transform.position = new Vector3(0, 0, -4);
        Add<ConduitSlots>(slot, "conduit", conduit.gameObject, "requiredSize", 1, "time", 1, "timeMachine", machine);
        Host.Frame();
        // The part is added to the array after the first frame, and the asserts below show it is
        // still switched with the time.
        parts.AddToArray(part);

        // A player collider first, then the size 1 conduit, which matches the slot's requiredSize
        // 1 for time 1.
        slot.SendMessage("OnTriggerStay", Col(Obj("Player")));
        slot.SendMessage("OnTriggerStay", Part(conduit));
        // After 0.5 s the machine reports time 1 and the conduit sits in the slot at (0, 0, -4).
        // The ground uses ground1 and the manager plays ambient1. Time1 has grown to 5 at y 1.5,
        // and the era and the part are active.
        Host.Run(0.5f);
        Assert.Equal(1, machine.GetComponent<TimeMachine>().GetTime());
        Assert.Equal(new Vector3(0, 0, -4), conduit.transform.position);
        Assert.Equal("ground1", ground.GetComponent<Renderer>().material.name);
        Assert.Equal("ambient1", manager.GetComponent<AudioSource>().clip.name);
        Near(Vector3.one * 5, times[0].transform.localScale);
        Assert.Equal(1.5f, times[0].transform.position.y, 3);
        Assert.True(era.activeSelf);
        Assert.True(part.activeSelf);

        // At size 2 the conduit no longer fits, so after 0.6 s the machine falls back to time 0.
        // The manager plays the portal clip, Time1 shrinks below 0.02, the era and the part are
        // switched off, and the conduit's rigidbody is dynamic again.
        conduit.SetCheckSize(2);
        slot.SendMessage("OnTriggerStay", conduit.GetComponentsInChildren<Collider>()[1]);
        Host.Run(0.6f);
        Assert.Equal(0, machine.GetComponent<TimeMachine>().GetTime());
        Assert.Equal("portal", manager.GetComponent<AudioSource>().clip.name);
        Assert.True(times[0].transform.localScale.x < 0.02f);
        Assert.False(era.activeSelf);
        Assert.False(part.activeSelf);
        Assert.False(conduit.GetComponent<Rigidbody>().isKinematic);
    }
}
