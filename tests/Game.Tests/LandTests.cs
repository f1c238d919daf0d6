/*
 * Checks the land-level puzzle components by building each small scene by hand and asserting on
 * transforms, rigidbodies, active states and recorded sounds. Each test creates scalable objects
 * at chosen starting sizes and wires a component's serialized fields by name through Add. It then
 * changes sizes with the DoScale calls or sends Unity messages such as OnTriggerEnter and
 * OnCollisionEnter directly, and runs frames or seconds before checking the outcome. Several tests
 * expect a sound or effect to happen only once even when its trigger arrives twice.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

/// <summary>Land and structures.</summary>
public class LandTests : GameTest
{
    /// <summary>
    /// xUnit creates a new instance for every Fact, so Manager runs once before each test in this
    /// class.
    /// </summary>
    public LandTests()
    {
        Manager();
    }

    [Fact]
    public void The_gong_size_sets_the_block_and_its_sound()
    {
        // The gong starts at size 1, which the test expects to put the block at mediumValue (2);
        // growing it should move the block to bigValue (3).
        var gong = Scalable("Gong", 1);
        var block = Sound("Block");
        Add<Gong>(gong.gameObject, "block", block, "gong", Obj("GongPlate"), "smallValue", 1f, "mediumValue", 2f, "bigValue", 3f,
            "gongNoise", new AudioClip("gong"), "grindingNoise", new AudioClip("grind"));
        // 2.1 seconds is run before each position check so the block has time to settle at its new
        // depth.
        Host.Run(2.1f);
        Assert.Equal(2, block.transform.localPosition.z, 3);
        gong.DoScaleBig();
        Host.Run(2.1f);
        Assert.Equal(3, block.transform.localPosition.z, 3);
        // Two plays of each clip are expected across the two size settings: the gong on the gong
        // itself and the grinding on the block.
        Assert.Equal(new[] { "gong", "gong" }, Played(gong));
        Assert.Equal(new[] { "grind", "grind" }, Played(block));
    }

    [Fact]
    public void The_big_horn_shakes_the_camera_raises_the_flag_drops_rocks_fells_the_tree_and_scares_the_bird()
    {
        var horn = Scalable("Horn", 1);
        var cam = Obj("Camera");
        Add<Horn>(horn.gameObject, "horn", new AudioClip("horn"), "cam", cam, "needScreenShake", true);
        var shaker = Add<ScreenShake>(Obj("Shaker"), "horn", horn.gameObject);
        var flag = Obj("Flag");
        // The flag starts at zero scale, so the later check that it reaches one shows the horn
        // raised it.
        flag.transform.localScale = Vector3.zero;
        Add<Flag>(Obj("FlagPole"), "horn", horn.gameObject, "flag", flag, "tweenValue", 2f, "tweenSpeed", 1f);
        var rock = Obj("Rock");
        rock.AddComponent<Rigidbody>().isKinematic = true;
        Add<FallingRocks>(rock, "horn", horn.gameObject);
        var treeParent = Obj("TreeParent");
        var tree = Sound("Tree", treeParent);
        tree.AddComponent<Rigidbody>().isKinematic = true;
        var axe = Obj("Axe");
        axe.AddComponent<Rigidbody>().isKinematic = true;
        var axeCol = Obj("AxeCol").AddComponent<BoxCollider>();
        axeCol.enabled = false;
        var stump = Obj("Stump").AddComponent<BoxCollider>();
        Add<FallingTree>(tree, "horn", horn.gameObject, "axe", axe, "axeCollider", axeCol.gameObject, "stump", stump.gameObject, "objectsParent", GameObject.Find("Objects"),
            "breaking", new AudioClip("break"), "hittingGround", new AudioClip("thud"));
        var smallTree = Scalable("SmallTree", 0);
        var bird = Sound("Bird", smallTree.gameObject);
        bird.AddComponent<Animator>();
        var flyPoint = Obj("FlyPoint");
        flyPoint.transform.position = new Vector3(0, 10, 0);
        Add<Bird>(bird, "horn", horn.gameObject, "tree", smallTree.gameObject, "flyPoint", flyPoint, "birdSound", new AudioClip("tweet"));
        Host.Frame();
        // The rock must still be kinematic before the horn grows, so the fall checked below comes
        // from the horn and not from setup.
        Assert.True(rock.GetComponent<Rigidbody>().isKinematic);

        // A single frame after the horn becomes big, every listener is expected to have reacted:
        // rocks fall, the tree leaves its parent with negative z velocity, the stump collider
        // turns off, the axe collider turns on and the axe moves under Objects, the bird detaches
        // and its Fly flag is set, and the shaker is offset.
        horn.DoScaleBig();
        Host.Frame();
        Assert.False(rock.GetComponent<Rigidbody>().isKinematic);
        Assert.Null(tree.transform.parent);
        Assert.False(stump.enabled);
        Assert.True(axeCol.enabled);
        Assert.Same(GameObject.Find("Objects").transform, axe.transform.parent);
        Assert.True(tree.GetComponent<Rigidbody>().velocity.z < 0);
        Assert.Null(bird.transform.parent);
        Assert.True(bird.GetComponent<Animator>().GetBool("Fly"));
        Assert.NotEqual(Vector3.zero, shaker.transform.localPosition);
        // 4.1 seconds covers the bird reaching the fly point, the flag tween (tweenValue 2 at
        // tweenSpeed 1) and the camera shake ending back at zero.
        Host.Run(4.1f);
        Near(flyPoint.transform.position, bird.transform.position);
        Assert.Equal(2, flag.transform.localPosition.z, 3);
        Near(Vector3.one, flag.transform.localScale);
        Near(Vector3.zero, cam.transform.localPosition);
        Assert.Equal(new[] { "horn", "horn" }, Played(horn));
        // A collision with an object on the default layer should add no sound; only the layer 9
        // ground counts.
        tree.SendMessage("OnCollisionEnter", new Collision(Obj("Ground")));
        var ground = Obj("Ground9");
        ground.layer = 9;
        // Two hits on layer 9 still leave a single "thud" after the "break", so the landing sound
        // plays once.
        tree.SendMessage("OnCollisionEnter", new Collision(ground));
        tree.SendMessage("OnCollisionEnter", new Collision(ground));
        Assert.Equal(new[] { "break", "thud" }, Played(tree));
    }

    [Fact]
    public void Scaffolding_tilts_the_tower_and_totems_at_their_sizes_open_the_pyramid()
    {
        var scaffold = Scalable("Scaffold", 1);
        var scaffold2 = Scalable("Scaffold2", 2);
        var rot2 = Obj("RotPoint2");
        var tower = Sound("Tower");
        // Scaffold is at size 1, which the test expects to tilt the tower to medRot (10 degrees).
        Add<Tower>(tower, "scaffolding", scaffold.gameObject, "scaffolding2", scaffold2.gameObject, "rotpoint2", rot2, "smallRot", 0f, "medRot", 10f, "bigRot", 20f,
            "smallRot2", 0f, "medRot2", 15f, "bigRot2", 30f);
        // Totems start at sizes 0, 2 and 0; making the third one normal is the change the test
        // expects to complete the pyramid.
        var totems = new[] { Scalable("Totem1", 0), Scalable("Totem2", 2), Scalable("Totem3", 0) };
        var lights = Hidden("CompleteLights");
        var pyramid = Obj("Pyramid");
        Add<Piramide>(pyramid, "totem1", totems[0].gameObject, "totem2", totems[1].gameObject, "totem3", totems[2].gameObject, "completeLights", lights);
        Host.Run(0.4f);
        Assert.Equal(10, tower.transform.localEulerAngles.x, 1);
        // The second rotation point stays at 0 both with scaffold2 at size 2 and after it is made
        // small.
        Assert.Equal(0, rot2.transform.localEulerAngles.x, 1);
        scaffold2.DoScaleSmall();
        Host.Run(0.4f);
        Assert.Equal(0, rot2.transform.localEulerAngles.x, 1);
        Assert.False(lights.activeSelf);
        totems[2].DoScaleNormal();
        // Three seconds covers the pyramid moving to z = 1 and the lights switching on.
        Host.Run(3);
        Assert.True(lights.activeSelf);
        Assert.Equal(1, pyramid.transform.localPosition.z, 2);
    }

    [Fact]
    public void The_loose_nose_falls_when_grown_without_scaffolding_and_breaks_on_the_ground()
    {
        var scaffold = Scalable("Scaffold", 1);
        var noseObj = Scalable("Nose", 1);
        var hidden = Hidden("Hidden");
        var broken = Hidden("Broken");
        Add<Nose>(noseObj.gameObject, "scaffolding", scaffold.gameObject, "hiddenObject", hidden, "brokenNose", broken, "errorSound", new AudioClip("wrong"));
        Host.Frame();
        // Growing the scaffold while the nose is at size 1 is expected to shrink the nose to 0 and
        // play the error clip once.
        scaffold.DoScaleBig();
        Host.Frame();
        Assert.Equal(0, noseObj.GetSize());
        Assert.Equal(new[] { "wrong" }, Played(noseObj));
        scaffold.DoScaleSmall();
        Host.Frame();
        // With the scaffold small, a big nose locks its scaling and is pushed along positive x.
        noseObj.DoScaleBig();
        Host.Frame();
        Assert.True(noseObj.GetCantScale());
        Assert.True(noseObj.GetComponent<Rigidbody>().velocity.x > 0);
        var ground = Obj("Ground");
        // Only a collision with layer 9 breaks the nose, showing the broken and hidden objects and
        // deactivating the nose.
        ground.layer = 9;
        noseObj.SendMessage("OnCollisionEnter", new Collision(ground));
        Assert.True(broken.activeSelf);
        Assert.True(hidden.activeSelf);
        Assert.False(noseObj.gameObject.activeSelf);
    }

    [Fact]
    public void Big_sphinx_arms_on_a_big_scaffold_push_off_the_pot()
    {
        var scaffold = Scalable("Scaffold", 1);
        var arms = Scalable("Arms", 2);
        // The pot starts as a child of the arms, and two frames pass before the check that it is
        // still attached.
        var pot = Obj("Pot", "Untagged", arms.gameObject);
        pot.AddComponent<Rigidbody>().isKinematic = true;
        Add<SphinxArms>(arms.gameObject, "pot", pot, "scaffold", scaffold.gameObject);
        Host.Frame(2);
        Assert.Same(arms.transform, pot.transform.parent);
        // A big scaffold with big arms releases the pot with positive x velocity and drops the
        // arms to size 1.
        scaffold.DoScaleBig();
        Host.Frame();
        Assert.Null(pot.transform.parent);
        Assert.True(pot.GetComponent<Rigidbody>().velocity.x > 0);
        Assert.Equal(1, arms.GetSize());
    }

    [Fact]
    public void A_big_shrine_with_its_gongs_at_their_sizes_opens_the_door()
    {
        // Gong sizes 0, 1, 1 against required sizes 0, 1, 2: only the third mismatches, so growing
        // it should open the door.
        var gongs = new[] { Scalable("Gong1", 0), Scalable("Gong2", 1), Scalable("Gong3", 1) };
        var pillar = Scalable("Pillar");
        pillar.gameObject.SetActive(false);
        var door = Obj("Door");
        var shrine = Scalable("Shrine", 2);
        Add<ShintoShrine>(shrine.gameObject, "gong1", gongs[0].gameObject, "gong2", gongs[1].gameObject, "gong3", gongs[2].gameObject, "pillar", pillar.gameObject,
            "gong1Size", 0, "gong2Size", 1, "gong3Size", 2, "door", door, "doorSound", new AudioClip("door"));
        Host.Run(0.5f);
        Assert.False(pillar.gameObject.activeSelf);
        gongs[2].DoScaleBig();
        Host.Run(0.6f);
        Assert.True(pillar.gameObject.activeSelf);
        // After 0.6 seconds the door is expected at 115 degrees on z and the pillar is shown.
        Assert.Equal(115, door.transform.localEulerAngles.z, 0);
        // Making the shrine normal undoes it: pillar hidden and the door back at 0 within 0.3
        // seconds.
        shrine.DoScaleNormal();
        Host.Run(0.3f);
        Assert.False(pillar.gameObject.activeSelf);
        Assert.Equal(0, door.transform.localEulerAngles.z, 0);
    }

    [Fact]
    public void The_big_house_opens_only_with_all_three_bridges_down()
    {
        // Bridge sizes 2, 2, 1 with neededSize 2: only the third is short, so the house stays shut
        // until it grows.
        var bridges = new[] { Scalable("Bridge1", 2), Scalable("Bridge2", 2), Scalable("Bridge3", 1) };
        foreach (var b in bridges) Add<Bridges>(b.gameObject, "neededSize", 2);
        var pillar = Scalable("Pillar");
        pillar.gameObject.SetActive(false);
        var door = Obj("Door");
        var house = Scalable("House", 2);
        Add<SmallHouse>(house.gameObject, "pillar", pillar.gameObject, "bridge1", bridges[0].gameObject, "bridge2", bridges[1].gameObject, "bridge3", bridges[2].gameObject,
            "door", door, "openDoor", new AudioClip("open"), "closeDoor", new AudioClip("close"));
        Host.Run(0.5f);
        Assert.False(pillar.gameObject.activeSelf);
        bridges[2].DoScaleBig();
        Host.Run(0.6f);
        Assert.True(pillar.gameObject.activeSelf);
        Assert.Equal(120, door.transform.localEulerAngles.y, 0);
        house.DoScaleNormal();
        Host.Run(0.6f);
        Assert.False(pillar.gameObject.activeSelf);
        // Opening then closing should each play their clip once, in that order.
        Assert.Equal(new[] { "open", "close" }, Played(house));
    }

    [Fact]
    public void Two_big_hammer_blows_on_the_nail_break_the_wall()
    {
        var hammer = Scalable("Hammer", 2);
        var nail = Sound("Nail");
        var wall = Obj("Wall");
        var broken = Hidden("BrokenWall");
        var tree = Obj("Tree");
        tree.AddComponent<Rigidbody>().isKinematic = true;
        Add<Earthquacke>(hammer.gameObject, "nail", nail, "cam", Obj("Camera"), "solidWall", wall, "brokenWall", broken, "tree", tree,
            "breakingParticles", hammer.gameObject.AddComponent<ParticleSystem>(), "groundParticles", nail.AddComponent<ParticleSystem>());
        Host.Frame();
        // The first trigger from the nail drives it down to y = -2.5 but leaves the wall standing.
        hammer.SendMessage("OnTriggerEnter", Col(nail));
        Host.Run(0.3f);
        Assert.Equal(-2.5f, nail.transform.localPosition.y, 3);
        Assert.True(wall.activeSelf);
        // The second blow is expected to break the wall, free the tree and play the nail's sound
        // within 1.1 seconds.
        hammer.SendMessage("OnTriggerEnter", Col(nail));
        Host.Run(1.1f);
        Assert.True(nail.GetComponent<AudioSource>().isPlaying);
        Assert.False(tree.GetComponent<Rigidbody>().isKinematic);
        Assert.False(wall.activeSelf);
        Assert.True(broken.activeSelf);
    }

    [Fact]
    public void A_small_manhole_cover_locks_and_opens_the_hole()
    {
        var cover = Scalable("Manhole", 1);
        var hole = Obj("Hole").AddComponent<BoxCollider>();
        // The hole collider starts solid with the cover at size 1.
        Add<ManholeCover>(cover.gameObject, "coverObj", hole.gameObject);
        Host.Frame();
        Assert.False(hole.isTrigger);
        // A small cover turns the hole into a trigger and locks the cover's scaling.
        cover.DoScaleSmall();
        Host.Frame();
        Assert.True(hole.isTrigger);
        Assert.True(cover.GetCantScale());
    }

    [Fact]
    public void The_big_cog_turns_the_observatory_every_two_seconds()
    {
        var cog = Scalable("Cog", 1);
        var top = Obj("TopCog");
        var observatory = Sound("Observatory");
        Add<Observatory>(observatory, "cog", cog.gameObject, "topCog", top, "clickSound", new AudioClip("click"), "rotatingGears", new AudioClip("gears"));
        Host.Frame();
        // The top cog is expected to step 90 degrees every two seconds: -90 reads back as 270 from
        // localEulerAngles after 2.2 seconds, and the next step reaches 180.
        cog.DoScaleBig();
        Host.Run(2.2f);
        Assert.Equal(new[] { "click", "gears" }, Played(observatory));
        Assert.Equal(270, top.transform.localEulerAngles.y, 0);
        Host.Run(2);
        Assert.Equal(180, top.transform.localEulerAngles.y, 0);
        // Once the cog is normal again, only one further sound is expected over three seconds, for
        // three in total.
        cog.DoScaleNormal();
        Host.Run(3);
        Assert.Equal(3, Played(observatory).Length);
    }

    [Fact]
    public void The_mouse_runs_when_the_thorns_are_small_and_its_crash_raises_the_pillar()
    {
        // Thorns start at 1 and 0; making the first small leaves both small, which starts the
        // mouse.
        var thorn1 = Scalable("Thorn1", 1);
        var thorn2 = Scalable("Thorn2", 0);
        var mouse = Sound("Mouse");
        var animator = mouse.AddComponent<Animator>();
        var run = Obj("RunTo");
        run.transform.position = new Vector3(10, 0, 0);
        Add<MouseMovement>(mouse, "movePos", run, "thorn1", thorn1.gameObject, "thorn2", thorn2.gameObject, "squeek", new AudioClip("squeak"));
        Host.Run(0.5f);
        Assert.False(animator.GetBool("Move"));
        thorn1.DoScaleSmall();
        Host.Run(1);
        Assert.True(animator.GetBool("Move"));
        // After one second the mouse should be heading toward RunTo at x = 10, past x = 1, with
        // one squeak.
        Assert.True(mouse.transform.position.x > 1);
        Assert.Equal(new[] { "squeak" }, Played(mouse));

        var pillar = Hidden("Pillar");
        var pillarPoint = Obj("PillarPoint");
        pillarPoint.transform.position = new Vector3(0, 4, 0);
        var hole = Sound("MouseHole");
        Add<MouseHole>(hole, "pillar", pillar, "pillarPosition", pillarPoint, "dust", hole.AddComponent<ParticleSystem>(), "crash", new AudioClip("crash"));
        Host.Frame();
        // The hole reacts to the mouse only when the mouse is on layer 16.
        mouse.layer = 16;
        hole.SendMessage("OnTriggerEnter", Col(mouse));
        Host.Run(1.1f);
        Assert.True(pillar.activeSelf);
        // After 1.1 seconds the pillar is shown exactly at the pillar point and the dust particles
        // play.
        Assert.Equal(new Vector3(0, 4, 0), pillar.transform.position);
        Assert.True(hole.GetComponent<ParticleSystem>().isPlaying);
    }

    [Fact]
    public void The_toucan_visits_big_trees_which_rustle_and_flies_away_when_none_is_big()
    {
        // Palm1 is big (2) and Palm2 normal (1), so the toucan's only big tree is the first.
        var trees = new[] { Scalable("Palm1", 2), Scalable("Palm2", 1) };
        var spots = new[] { Obj("Spot1", "Untagged", trees[0].gameObject), Obj("Spot2", "Untagged", trees[1].gameObject) };
        spots[0].transform.position = new Vector3(4, 3, 0);
        var rustle = Add<TreeRustle>(spots[0], "leafes", spots[0].AddComponent<ParticleSystem>(), "treeRustle", new AudioClip("rustle"));
        var away = Obj("FlyAway", "Untagged", Scalable("Sky", 2).gameObject);
        var spawner = Hidden("PillarSpawner");
        var fake = Obj("FakePillar");
        var toucan = Sound("Toekan");
        Add<Toekan>(toucan, "fakePillar", fake, "pillarSpawner", spawner, "flyAwayLocation", away, "treePositions", new List<GameObject>(spots), "currentTree", spots[0],
            "toucanSound1", new AudioClip("call"), "toucanSound2", new AudioClip("squawk"));
        Host.Run(5);
        // Five seconds lets the toucan reach the first spot at (4, 3, 0) to within 0.05.
        Near(new Vector3(4, 3, 0), toucan.transform.position, 0.05f);
        // The toucan entering the spot plays the leaf particles, and the rustle clip is expected
        // on the first palm.
        spots[0].SendMessage("OnTriggerEnter", Col(toucan));
        Assert.True(spots[0].GetComponent<ParticleSystem>().isPlaying);
        Assert.Equal(new[] { "rustle" }, Played(trees[0]));

        // With Palm1 normal no tree is big, so within two frames the pillar spawner shows, the
        // fake pillar hides and both calls play.
        trees[0].DoScaleNormal();
        Host.Frame(2);
        Assert.True(spawner.activeSelf);
        Assert.False(fake.activeSelf);
        Assert.Equal(new[] { "call", "squawk" }, Played(toucan));
    }

    [Fact]
    public void Big_trees_feed_the_brachiosaurus_on_its_animation_events()
    {
        // The front tree at 1 and side tree at 2 are expected to set only the "side" animator
        // flag.
        var front = Scalable("FrontTree", 1);
        var side = Scalable("SideTree", 2);
        var frontLeaves = Obj("FrontLeaves");
        var sideLeaves = Obj("SideLeaves");
        var pillar = Hidden("Pillar");
        var dino = Sound("Brachiosaurus");
        var animator = dino.AddComponent<Animator>();
        Add<Brachiosaurus>(dino, "frontTree", front.gameObject, "sideTree", side.gameObject, "pillar", pillar, "frontLeaves", frontLeaves, "sideLeaves", sideLeaves,
            "leavesFallingFront", frontLeaves.AddComponent<ParticleSystem>(), "leavesFallingSide", sideLeaves.AddComponent<ParticleSystem>(), "eatingSound", new AudioClip("munch"));
        Host.Frame();
        Assert.False(animator.GetBool("front"));
        Assert.True(animator.GetBool("side"));
        // Animation events are sent by hand in the order an eating animation would call them.
        dino.SendMessage("SetSideTrue");
        dino.SendMessage("PlaySound");
        dino.SendMessage("SetSideAnimFalse");
        Host.Frame();
        Assert.False(animator.GetBool("side"));
        Assert.True(pillar.activeSelf);
        Assert.True(sideLeaves.GetComponent<ParticleSystem>().isPlaying);
        Assert.Equal(new[] { "munch" }, Played(dino));
        // 3.1 seconds shrinks the side leaves to 0.01 and fades the eating sound's volume to 0.
        Host.Run(3.1f);
        Near(Vector3.one * 0.01f, sideLeaves.transform.localScale);
        Assert.Equal(0, dino.GetComponent<AudioSource>().volume, 2);

        var mouth = Obj("Mouth");
        var leaves = Obj("Leaves");
        var tree = Sound("Tree");
        Add<Tree>(tree, "leaves", leaves, "brachMouth", mouth, "eatingSound", new AudioClip("munch"), "leavesFalling", tree.AddComponent<ParticleSystem>());
        Host.Frame();
        // Two entries from the mouth still give one munch and one shrink of the leaves.
        tree.SendMessage("OnTriggerEnter", Col(mouth));
        tree.SendMessage("OnTriggerEnter", Col(mouth));
        Host.Run(2.1f);
        Near(Vector3.one * 0.01f, leaves.transform.localScale);
        Assert.Equal(new[] { "munch" }, Played(tree));
    }

    [Fact]
    public void The_big_plant_drops_its_fruit_once()
    {
        var plant = Scalable("Plant", 1);
        var other = Scalable("Other", 1);
        // The interaction on the plant is expected to be disabled once the fruit drops.
        var interaction = Add<TwoObjectInteraction>(plant.gameObject, "otherObject", other.gameObject, "toDisableObject", Obj("Hide"));
        var fruit = Obj("Fruit");
        var point = Obj("Point");
        point.transform.position = new Vector3(0, -2, 3);
        var dust = Hidden("Dust");
        Add<FruitPlant>(plant.gameObject, "fruit", fruit, "transformPoint", point, "dust", dust, "smokeSound", new AudioClip("smoke"));
        Host.Frame();
        plant.DoScaleBig();
        Host.Run(1.3f);
        Assert.False(interaction.enabled);
        // The fruit is moved to the point's position and shrunk below 0.01, with dust shown.
        Assert.Equal(new Vector3(0, -2, 3), fruit.transform.position);
        Assert.True(fruit.transform.localScale.x < 0.01f);
        Assert.True(dust.activeSelf);
        // Shrinking and regrowing the plant must not drop the fruit again, so only one smoke clip
        // is recorded.
        plant.DoScaleNormal();
        Host.Frame();
        plant.DoScaleBig();
        Host.Frame();
        Assert.Equal(new[] { "smoke" }, Played(plant));
    }

    [Fact]
    public void A_big_cart_tips_its_sand_when_both_other_carts_are_big()
    {
        // Cart1 is at 2 and Cart2 at 1, so the first stay in the tipping space must not lock the
        // cart.
        var cart1 = Scalable("Cart1", 2);
        var cart2 = Scalable("Cart2", 1);
        var inside = Obj("InsideSand");
        var outside = Hidden("OutsideSand");
        var space = Obj("TippingSpace").AddComponent<BoxCollider>();
        var cart = Scalable("Cart", 2);
        Add<SpillingDirt>(cart.gameObject, "insideSand", inside, "outsideSand", outside, "tippingSpace", space.gameObject, "cart1", cart1.gameObject, "cart2", cart2.gameObject,
            "fallingSand", cart.gameObject.AddComponent<ParticleSystem>(), "source", cart.GetComponent<AudioSource>(), "minecartHit", new AudioClip("hit"), "dirtSound", new AudioClip("dirt"));
        Host.Frame();
        cart.SendMessage("OnTriggerStay", space);
        Assert.False(cart.GetCantScale());
        // With both other carts big, the next stay locks scaling and freezes only the z position.
        cart2.SetCheckSize(2);
        cart.SendMessage("OnTriggerStay", space);
        Assert.True(cart.GetCantScale());
        Assert.Equal(RigidbodyConstraints.FreezePositionZ, cart.GetComponent<Rigidbody>().constraints);
        // After 0.6 seconds the sand is falling but the outside pile is not yet shown.
        Host.Run(0.6f);
        Assert.True(cart.GetComponent<ParticleSystem>().isPlaying);
        Assert.False(outside.activeSelf);
        Host.Run(1.3f);
        Assert.True(outside.activeSelf);
        // After another 1.3 seconds the outside sand is at scale 0.8 and the inside sand has
        // shrunk to 0.01.
        Near(Vector3.one * 0.8f, outside.transform.localScale);
        Near(Vector3.one * 0.01f, inside.transform.localScale);
        Assert.Equal(new[] { "dirt", "hit" }, Played(cart));
    }
}
