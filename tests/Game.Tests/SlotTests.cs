/*
 * Covers puzzle slots that take an object at a set size, pin it and start a reaction. The slots
 * are anvil and amber, balloon cart, billboard and generator ports, fan batteries, pyramid parts,
 * dragon statue, dynamite plunger, key and keyhole, lighthouse, straw and flower, sword in stone,
 * and sprinkler tubes. Most tests first offer the object at the wrong size and check that nothing
 * starts. They then set the right size with SetCheckSize or a DoScale call and check position,
 * layer, the lock through Locked, clips and timed tweens. Ports builds three battery ports of one
 * script type around a generator.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

/// <summary>Slots that lock: one case a script or chain of scripts.</summary>
public class SlotTests : GameTest
{
    /// <summary>
    /// xUnit creates a new instance for every test, so each test body starts with a fresh manager.
    /// </summary>
    public SlotTests()
    {
        Manager();
    }

    /// <summary>
    /// The anvil accepts the amber only at size 0. It then moves the amber to the target at (2, 1,
    /// 0), starts the hammer animation, locks the amber and shrinks the target to 0.01. A hammer
    /// hit before that leaves the amber whole. A hit after it shows the broken amber, moves the
    /// pillar under Objects as a solid non-kinematic body, stops hammering and plays break.
    /// </summary>
    [Fact]
    public void Anvil_locks_small_amber_and_the_hammer_breaks_it_free()
    {
        var amber = Scalable("Amber", 1);
        var amberCol = Part(amber, "AmberCol");
        var timeObj = Obj("Time");
        Add<DeactivateParts>(timeObj).enabled = false;
        var hammer = Obj("Hammer");
        var animator = hammer.AddComponent<Animator>();
        var target = Obj("Target");
        target.transform.position = new Vector3(2, 1, 0);
        var anvil = Sound("Anvil");
        Add<Anvil>(anvil, "amber", amber.gameObject, "amberCol", amberCol.gameObject, "hammer", hammer, "target", target, "timeObj", timeObj,
            "correctSound", new AudioClip("correct"));
        var hitPoint = Obj("HitPoint").AddComponent<BoxCollider>();
        var column = Scalable("Column", 1);
        var pillar = Obj("Pillar", "Untagged", amber.gameObject);
        pillar.AddComponent<Rigidbody>().isKinematic = true;
        Add<BoxCollider>(pillar, "isTrigger", true);
        var normal = Obj("NormalAmber");
        var broken = Hidden("BrokenAmber");
        Add<Amber>(amber.gameObject, "hammerHitPoint", hitPoint.gameObject, "pillar", pillar, "objects", GameObject.Find("Objects"), "column", column.gameObject,
            "brokenAmber", broken, "normalAmber", normal, "source", amber.GetComponent<AudioSource>(), "breakingSound", new AudioClip("break"), "anvil", anvil);
        Host.Frame();

        // This hit comes before the amber is on the anvil, and the normal amber is still shown
        // afterwards.
        amber.SendMessage("OnTriggerEnter", hitPoint);
        anvil.SendMessage("OnTriggerStay", amberCol);
        Assert.False(animator.GetBool("Hammering"));
        Assert.True(normal.activeSelf);
        amber.SetCheckSize(0);
        anvil.SendMessage("OnTriggerStay", amberCol);
        // The move to the target takes time; the checks wait 0.4 s.
        Host.Run(0.4f);
        Assert.Equal(new Vector3(2, 1, 0), amber.transform.position);
        Assert.True(animator.GetBool("Hammering"));
        Locked(amber);
        Near(Vector3.one * 0.01f, target.transform.localScale);

        amber.SendMessage("OnTriggerEnter", hitPoint);
        Assert.True(broken.activeSelf);
        Assert.False(normal.activeSelf);
        Assert.Same(GameObject.Find("Objects").transform, pillar.transform.parent);
        Assert.False(pillar.GetComponent<Rigidbody>().isKinematic);
        Assert.False(pillar.GetComponent<Collider>().isTrigger);
        Assert.False(animator.GetBool("Hammering"));
        Assert.Equal(new[] { "break" }, Played(amber));
    }

    /// <summary>
    /// BalloonTarget spots pull their balloon onto the spot at any size but count it only at size
    /// 2. The red balloon starts at 1 and the blue at 2. With both counted, the cart rises above 5
    /// within 3 s, plays wind and locks its scale. Shrinking the cart to 1 then hides the pillar,
    /// the weight and the red balloon.
    /// </summary>
    [Fact]
    public void Two_big_balloons_on_their_spots_lift_the_big_cart()
    {
        var cart = Scalable("Cart", 2);
        var pillar = Obj("Pillar");
        var weight = Obj("Weight");
        Add<Ballooncart>(cart.gameObject, "pillar", pillar, "weight", weight, "wind", new AudioClip("wind"));
        (ScaleObject, Collider, GameObject, GameObject) Spot(string name, int size)
        {
            // Each balloon is given a child collider, which is what its spot sees; spots sit at x
            // equal to the balloon's starting size.
            var balloon = Scalable(name, size);
            var col = Part(balloon, "Balloon");
            var spot = Sound(name + "Spot");
            spot.AddComponent<BoxCollider>();
            spot.transform.position = new Vector3(size, 3, 0);
            var light = Hidden(name + "Light");
            Add<BalloonTarget>(spot, "ballooncart", cart.gameObject, "correctLight", light, "correctSound", new AudioClip("correct"));
            return (balloon, col, spot, light);
        }
        var (red, redCol, redSpot, redLight) = Spot("Red", 1);
        var (blue, blueCol, blueSpot, _) = Spot("Blue", 2);
        Host.Frame();

        redSpot.SendMessage("OnTriggerStay", redCol);
        // Even at the wrong size the balloon is snapped onto the spot, but the light stays off.
        Assert.Equal(redSpot.transform.position, red.transform.position);
        Assert.False(redLight.activeSelf);
        red.SetCheckSize(2);
        redSpot.SendMessage("OnTriggerStay", redCol);
        blueSpot.SendMessage("OnTriggerStay", blueCol);
        Assert.True(redLight.activeSelf);
        Locked(blue);
        // A counted spot turns off its own collider.
        Assert.False(blueSpot.GetComponent<Collider>().enabled);
        Host.Run(3);
        Assert.True(cart.transform.position.y > 5);
        Assert.Equal(new[] { "wind" }, Played(cart));
        Assert.True(cart.GetCantScale());

        cart.SetCheckSize(1);
        Host.Frame();
        Assert.False(pillar.activeSelf);
        Assert.False(weight.activeSelf);
        Assert.False(red.gameObject.activeSelf);
    }

    /// <summary>Three charge ports with their batteries and charge blocks around a generator.</summary>
    static (ScaleObject[] batteries, GameObject[] ports, GameObject[] blocks) Ports<T>(ScaleObject generator) where T : MonoBehaviour, new()
    {
        // All three ports and the generator share the same three charge blocks, so each charge
        // shows up on the same objects.
        var blocks = new[] { Hidden("Block1"), Hidden("Block2"), Hidden("Block3") };
        var batteries = new ScaleObject[3];
        var ports = new GameObject[3];
        for (int i = 0; i < 3; i++)
        {
            // Every battery has the same name and size 0, matching each port's requiredSize 0.
            batteries[i] = Scalable("Battery", 0);
            ports[i] = Sound("Port" + i);
            ports[i].transform.position = new Vector3(i, 0, 4);
            Add<T>(ports[i], "generator", generator.gameObject, "requiredSize", 0, "chargeBlock1", blocks[0], "chargeBlock2", blocks[1], "chargeBlock3", blocks[2],
                "batteryCharge", new AudioClip("charge"));
        }
        return (batteries, ports, blocks);
    }

    /// <summary>
    /// With the generator at 1, a battery in a port is ignored. At 2, three batteries fill all
    /// blocks within a frame, move to layer 11 and lock. The billboard turns on and the generator's
    /// scale locks. One block empties by 8 s, and by 28 s the billboard is off and the last block
    /// is gone. Shrinking the generator to 1 while it runs hides the third battery.
    /// </summary>
    [Fact]
    public void Three_batteries_in_the_billboard_ports_run_the_billboard_for_27_seconds()
    {
        var generator = Scalable("Generator", 1);
        generator.gameObject.AddComponent<AudioSource>();
        var billboard = Obj("Billboard").AddComponent<Animator>();
        var (batteries, ports, blocks) = Ports<BatteryBillboard>(generator);
        Add<GeneratorBillboard>(generator.gameObject, "billboard", billboard.gameObject, "movingPart", Obj("MovingPart"),
            "chargeBlock1", blocks[0], "chargeBlock2", blocks[1], "chargeBlock3", blocks[2]);
        Host.Frame();

        ports[0].SendMessage("OnTriggerStay", batteries[0].GetComponent<Collider>());
        Assert.False(blocks[0].activeSelf);
        generator.SetCheckSize(2);
        for (int i = 0; i < 3; i++) ports[i].SendMessage("OnTriggerStay", batteries[i].GetComponent<Collider>());
        Host.Frame();
        Assert.True(blocks[2].activeSelf);
        Assert.Equal(11, batteries[0].gameObject.layer);
        Locked(batteries[1]);
        Assert.True(billboard.GetBool("On"));
        Assert.True(generator.GetCantScale());
        Host.Run(8);
        Assert.False(blocks[2].activeSelf);
        Assert.True(blocks[1].activeSelf);
        generator.SetCheckSize(1);
        Host.Frame();
        Assert.False(batteries[2].gameObject.activeSelf);
        Host.Run(20);
        Assert.False(billboard.GetBool("On"));
        Assert.False(blocks[0].activeSelf);
    }

    /// <summary>
    /// The generator starts at 2, so three batteries start it at once. Within 2.1 s the door slides
    /// 3 along local z, dust plays, generator then door clips play, each battery sits on its port
    /// and the generator's scale locks. After a further 25 s the blocks are empty and scaling is
    /// allowed again.
    /// </summary>
    [Fact]
    public void Three_charges_run_the_generator_which_opens_its_door_and_later_frees_itself()
    {
        var generator = Scalable("Generator", 2);
        var door = Obj("Door");
        var (batteries, ports, blocks) = Ports<BatteryCharge>(generator);
        Add<Generator>(generator.gameObject, "door", door, "tweenAmount", 3f, "movingPart", Obj("MovingPart"), "dust", generator.gameObject.AddComponent<ParticleSystem>(),
            "chargeBlock1", blocks[0], "chargeBlock2", blocks[1], "chargeBlock3", blocks[2], "doorSound", new AudioClip("door"), "generatorSound", new AudioClip("generator"));
        Host.Frame();

        for (int i = 0; i < 3; i++) ports[i].SendMessage("OnTriggerStay", batteries[i].GetComponent<Collider>());
        Host.Run(2.1f);
        Assert.Equal(3, door.transform.localPosition.z, 2);
        Assert.True(generator.GetComponent<ParticleSystem>().isPlaying);
        Assert.Equal(new[] { "generator", "door" }, Played(generator));
        // The third port is at (2, 0, 4); the battery is pinned to its port's position.
        Assert.Equal(new Vector3(2, 0, 4), batteries[2].transform.position);
        Assert.True(generator.GetCantScale());
        Host.Run(25);
        Assert.False(blocks[0].activeSelf);
        Assert.False(generator.GetCantScale());
    }

    /// <summary>
    /// Each BatterySlot takes its own battery at size 1, freezes its position and rotation, locks
    /// it and plays correct only once despite two stays. With both slots filled, within 10.1 s the
    /// snow heap shrinks almost to nothing, the blowing particles play and the fan clip plays once.
    /// </summary>
    [Fact]
    public void Two_batteries_in_their_slots_start_the_fan_that_melts_the_snow()
    {
        var fan = Sound("Fan");
        var snow = Obj("SnowHeap");
        Add<Fan>(fan, "snowheap", snow, "fan", Obj("Blades"), "snowFlying", fan.AddComponent<ParticleSystem>(), "fanSound", new AudioClip("fan"));
        for (int i = 0; i < 2; i++)
        {
            var battery = Scalable("Battery" + i, 1);
            var slot = Sound("Slot" + i);
            Add<BatterySlot>(slot, "fan", fan, "battery", battery.gameObject, "requiredSize", 1, "correctSound", new AudioClip("correct"));
            // Each slot is added after the first frame, so a frame runs before its trigger
            // message.
            Host.Frame();
            slot.SendMessage("OnTriggerStay", battery.GetComponent<Collider>());
            slot.SendMessage("OnTriggerStay", battery.GetComponent<Collider>());
            Locked(battery);
            Assert.Equal(RigidbodyConstraints.FreezePosition | RigidbodyConstraints.FreezeRotation, battery.GetComponent<Rigidbody>().constraints);
            Assert.Equal(new[] { "correct" }, Played(slot));
        }
        Host.Run(10.1f);
        Assert.True(snow.transform.localScale.x < 0.01f);
        Assert.True(fan.GetComponent<ParticleSystem>().isPlaying);
        Assert.Equal(new[] { "fan" }, Played(fan));
    }

    /// <summary>
    /// The first point needs its block at size 2. Placing it pins the block to (0, 0, 9), locks it,
    /// hides the first point and shows the second. The second point takes its block at 1, and 0.6 s
    /// later the pyramid shows its finished form, hides the part objects and raises the completed
    /// top to local z 1.2. Both placements play correct on the pyramid.
    /// </summary>
    [Fact]
    public void Placed_pyramid_parts_complete_the_pyramid()
    {
        var pyramid = Sound("Pyramid");
        var finished = Hidden("Finished");
        var top = Obj("CompletedTop");
        var parts = new[] { Obj("Bot"), Obj("Mid"), Obj("Top") };
        Add<FinishedPiramide>(pyramid, "completedPiramide", finished, "completedTop", top, "bot", parts[0], "mid", parts[1], "top", parts[2]);
        var second = Hidden("Point2");
        var block2 = Scalable("Block2", 1);
        Add<BuildingPiramide>(second, "piramidePart", block2.gameObject, "piramide", pyramid, "neededSize", 1, "correctSound", new AudioClip("correct"));
        var block1 = Scalable("Block1", 1);
        var first = Obj("Point1");
        first.transform.position = new Vector3(0, 0, 9);
        Add<BuildingPiramide>(first, "piramidePart", block1.gameObject, "piramide", pyramid, "newPoint", second, "neededSize", 2, "correctSound", new AudioClip("correct"));
        Host.Frame();

        first.SendMessage("OnTriggerStay", Part(block1));
        // At size 1 the first point stays active and nothing else changes.
        Assert.True(first.activeSelf);
        block1.SetCheckSize(2);
        first.SendMessage("OnTriggerStay", Part(block1));
        Assert.False(first.activeSelf);
        Assert.True(second.activeSelf);
        Assert.Equal(new Vector3(0, 0, 9), block1.transform.position);
        Locked(block1);
        Host.Frame();
        second.SendMessage("OnTriggerStay", Part(block2));
        Host.Run(0.6f);
        Assert.True(finished.activeSelf);
        Assert.False(parts[1].activeSelf);
        Assert.Equal(1.2f, top.transform.localPosition.z, 3);
        Assert.Equal(new[] { "correct", "correct" }, Played(pyramid));
    }

    /// <summary>
    /// Dragontarget accepts the statue at its starting size. Over 2.1 s it brings the statue back
    /// to the spot at (5, 0, 5) even after the statue is moved away, locks it, turns off the spot's
    /// collider and moves the mountain to local z of -1.171.
    /// </summary>
    [Fact]
    public void The_normal_dragon_statue_on_its_spot_raises_the_mountain()
    {
        var mountain = Add<DragonMountain>(Obj("Mountain"));
        var spot = Obj("Spot");
        spot.AddComponent<BoxCollider>();
        spot.transform.position = new Vector3(5, 0, 5);
        Add<Dragontarget>(spot, "mountain", mountain);
        var statue = Scalable("Dragonstatue", 1);
        Host.Frame();
        spot.SendMessage("OnTriggerStay", Part(statue));
        // Moving the statue off the spot shows that the pin holds it in place rather than only
        // snapping it once.
        statue.transform.position = Vector3.zero;
        Host.Run(2.1f);
        Assert.Equal(new Vector3(5, 0, 5), statue.transform.position);
        Locked(statue);
        Assert.False(spot.GetComponent<Collider>().enabled);
        Assert.Equal(-1.171f, mountain.transform.localPosition.z, 3);
    }

    /// <summary>
    /// The dynamite is pinned to its point at any size but armed only at size 2. Once armed, the
    /// icon hides and the dynamite locks. A weight at 0 on the plunger pushes the handle to
    /// smallPush 0.2 and bounces back to 0, throwing the weight upward. A weight at 2 destroys the
    /// dynamite within 0.6 s, shows the pillar, frees the rock, plays the explosion and logs both
    /// boom and wrong.
    /// </summary>
    [Fact]
    public void A_big_weight_on_the_plunger_blows_the_locked_dynamite_and_a_smaller_one_bounces_off()
    {
        var dynamite = Scalable("Dynamite", 1);
        var icon = Obj("TargetIcon");
        var point = Sound("DynamitePoint");
        point.transform.position = new Vector3(3, 0, 0);
        var dynamitePoint = Add<DynamitePoint>(point, "dynamite", dynamite.gameObject, "targetIcon", icon, "correctSound", new AudioClip("correct"));
        var weight = Scalable("Weight", 0);
        var handle = Obj("Handle");
        var rock = Obj("Rock");
        rock.AddComponent<Rigidbody>().isKinematic = true;
        var pillar = Hidden("Pillar");
        var trigger = Sound("Plunger");
        trigger.AddComponent<BoxCollider>();
        Add<DynamiteTrigger>(trigger, "weight", weight.gameObject, "handle", handle, "dynamiteTrigger", Scalable("Box").gameObject, "dynamitePoint", point,
            "dynamite", dynamite.gameObject, "cam", Obj("Camera"), "rocks", new List<GameObject> { rock }, "pillar", pillar, "normal", 0f, "smallPush", 0.2f,
            "bigPush", 1f, "wrongSize", new AudioClip("wrong"), "explosionSound", new AudioClip("boom"), "explosion", trigger.AddComponent<ParticleSystem>());
        Host.Frame();

        point.SendMessage("OnTriggerStay", Part(dynamite));
        Assert.Equal(new Vector3(3, 0, 0), dynamite.transform.position);
        Assert.False(dynamitePoint.IsActivated());
        dynamite.SetCheckSize(2);
        point.SendMessage("OnTriggerStay", Part(dynamite));
        Assert.True(dynamitePoint.IsActivated());
        Assert.False(icon.activeSelf);
        Locked(dynamite);

        trigger.SendMessage("OnTriggerEnter", Part(weight));
        Host.Run(0.3f);
        Assert.Equal(0.2f, handle.transform.localPosition.z, 3);
        // Unity converts a destroyed Object to false, so this asserts the dynamite still exists
        // after the light push.
        Assert.True(dynamite);
        Host.Run(1.3f);
        Assert.Equal(0, handle.transform.localPosition.z, 3);
        // The small weight is thrown back up and the plunger stays enabled for another try.
        Assert.True(weight.GetComponent<Rigidbody>().velocity.y > 0);
        Assert.True(trigger.GetComponent<Collider>().enabled);

        weight.SetCheckSize(2);
        trigger.SendMessage("OnTriggerEnter", Part(weight));
        Host.Run(0.6f);
        Assert.False(dynamite);
        Assert.True(pillar.activeSelf);
        Assert.False(rock.GetComponent<Rigidbody>().isKinematic);
        Assert.True(trigger.GetComponent<ParticleSystem>().isPlaying);
        Assert.Contains("boom", Played(trigger));
        Assert.Contains("wrong", Played(trigger));
    }

    /// <summary>
    /// The Key script shows the keyhole only while the house is at size 0. The keyhole ignores the
    /// player and takes the key at size 2. It puts the key on layer 11 at the hole's position and
    /// locks the house's scale. Over about 105 frames the key turns to y 270, unlock plays once,
    /// the house unlocks and the lid grinds. Within 5 s the lid rises to local y 0.8 and the key
    /// shrinks away.
    /// </summary>
    [Fact]
    public void The_big_key_turns_in_the_small_house_and_lifts_the_lid()
    {
        var house = Scalable("House", 1);
        var holeObject = Sound("Keyhole");
        holeObject.SetActive(false);
        holeObject.transform.position = new Vector3(1, 1, 1);
        Add<Key>(Obj("KeyScript"), "keyholeCollider", holeObject, "house", house.gameObject);
        var key = Scalable("Key", 2);
        var lid = Sound("Lid");
        Add<Keyhole>(holeObject, "key", key.gameObject, "house", house.gameObject, "lid", lid, "unlockSound", new AudioClip("unlock"), "grindSound", new AudioClip("grind"));
        Host.Frame();
        Assert.False(holeObject.activeSelf);
        // The keyhole appears one frame after the house reaches 0, so the size is watched per
        // frame.
        house.SetCheckSize(0);
        Host.Frame();
        Assert.True(holeObject.activeSelf);
        Host.Frame();

        holeObject.SendMessage("OnTriggerStay", Col(Obj("Player")));
        var keyPart = Part(key);
        holeObject.SendMessage("OnTriggerStay", keyPart);
        Host.Frame();
        Assert.Equal(11, key.gameObject.layer);
        Assert.True(house.GetCantScale());
        Assert.Equal(new Vector3(1, 1, 1), key.transform.position);
        // The pinned key stays in the hole, so the trigger keeps reporting it.
        for (int i = 0; i < 105; i++)
        {
            holeObject.SendMessage("OnTriggerStay", keyPart);
            Host.Frame();
        }
        Assert.Equal(new[] { "unlock" }, Played(holeObject));
        Assert.Equal(270, key.transform.eulerAngles.y, 1);
        Assert.False(house.GetCantScale());
        Assert.Equal(new[] { "grind" }, Played(lid));
        Host.Run(5);
        Assert.Equal(0.8f, lid.transform.localPosition.y, 3);
        Assert.True(key.transform.localScale.x < 0.02f);
    }

    /// <summary>
    /// The lamp ignores a battery at size 2 and accepts one at 1. It swaps the bulb's material for
    /// the exact lit instance, shows the ship, moves the battery to layer 11 and locks it.
    /// </summary>
    [Fact]
    public void A_normal_battery_lights_the_lighthouse_and_brings_the_ship()
    {
        var lamp = Sound("Lamp");
        var bulb = Obj("Bulb");
        bulb.AddComponent<MeshRenderer>();
        var ship = Hidden("Ship");
        var lit = new Material("lit");
        Add<Lighthouse>(lamp, "lightbulb", bulb, "ship", ship, "light", lit, "correctSound", new AudioClip("correct"));
        var battery = Scalable("Battery", 2);
        Host.Frame();
        lamp.SendMessage("OnTriggerStay", battery.GetComponent<Collider>());
        Assert.False(ship.activeSelf);
        battery.SetCheckSize(1);
        lamp.SendMessage("OnTriggerStay", battery.GetComponent<Collider>());
        // Moving the battery away and running a frame shows the lamp holds it at its own position,
        // the origin.
        battery.transform.position = new Vector3(9, 9, 9);
        Host.Frame();
        Assert.True(ship.activeSelf);
        Assert.Same(lit, bulb.GetComponent<Renderer>().material);
        Assert.Equal(Vector3.zero, battery.transform.position);
        Assert.Equal(11, battery.gameObject.layer);
        Locked(battery);
    }

    /// <summary>
    /// A straw entering the hole is set at the straw point (0, 2, 0), made static and starts the
    /// particles. The correct clip plays on the hole's parent. The seedling swaps to the flower
    /// between 0.9 s and 1.5 s, stopping the drips, and the flower grows to scale 8.
    /// </summary>
    [Fact]
    public void The_straw_in_its_hole_at_normal_size_grows_the_flower()
    {
        var holeParent = Sound("HoleParent");
        var straw = Scalable("Straw", 1);
        var strawCol = Part(straw);
        var strawPoint = Obj("StrawPoint");
        strawPoint.transform.position = new Vector3(0, 2, 0);
        var particles = Hidden("Particles");
        var hole = Obj("Hole", "Untagged", holeParent);
        Add<Straw>(hole, "particles", particles, "straw", straw.gameObject, "strawCol", strawCol.gameObject, "strawPoint", strawPoint, "correctSound", new AudioClip("correct"));
        var flower = Hidden("Flower");
        flower.AddComponent<AudioSource>();
        var seedling = Obj("Seedling");
        Add<Seedling>(seedling, "straw", straw.gameObject, "strawHole", hole, "drips", seedling.AddComponent<ParticleSystem>(), "flower", flower, "growSound", new AudioClip("grow"));
        // The drips are started here so the test can see the seedling stop them.
        seedling.GetComponent<ParticleSystem>().Play();
        Host.Frame();

        hole.SendMessage("OnTriggerEnter", strawCol);
        Assert.Equal(new Vector3(0, 2, 0), straw.transform.position);
        Assert.True(straw.IsObjectStatic());
        Assert.True(particles.activeSelf);
        Assert.Equal(new[] { "correct" }, Played(holeParent));
        Host.Run(0.9f);
        Assert.False(flower.activeSelf);
        Host.Run(0.6f);
        Assert.True(flower.activeSelf);
        Assert.False(seedling.activeSelf);
        Assert.False(seedling.GetComponent<ParticleSystem>().isPlaying);
        Near(Vector3.one * 8, flower.transform.localScale);
    }

    /// <summary>
    /// SwordInStone ignores the player, seats the sword at size 0 on the seat at (0, 1, 0), makes
    /// it static and turns off the stone's collider. Growing the sword to normal swaps the first
    /// rock for the cracked one. Growing it to big shows the third rock, throws the pillar up at
    /// scale 0.4 and frees the sword except along z. The sword's PickUpObject remains unactivated.
    /// </summary>
    [Fact]
    public void The_small_sword_seated_in_the_stone_cracks_and_then_shatters_it()
    {
        var sword = Scalable("Sword", 0);
        var pickUp = Add<PickUpObject>(sword.gameObject);
        var rocks = new[] { Obj("Rock1"), Hidden("Rock2"), Hidden("Rock3") };
        var pillar = Hidden("Pillar");
        pillar.AddComponent<Rigidbody>();
        var seat = Obj("Seat");
        seat.transform.position = new Vector3(0, 1, 0);
        var stone = Sound("Stone");
        stone.AddComponent<BoxCollider>();
        Add<SwordInStone>(stone, "sword", sword.gameObject, "pillar", pillar, "rock1", rocks[0], "rock2", rocks[1], "rock3", rocks[2], "transformPoint", seat);
        Host.Frame();

        stone.SendMessage("OnTriggerStay", Col(Obj("Player")));
        stone.SendMessage("OnTriggerStay", Part(sword));
        Host.Frame();
        Assert.Equal(new Vector3(0, 1, 0), sword.transform.position);
        Assert.True(sword.IsObjectStatic());
        Assert.False(stone.GetComponent<Collider>().enabled);
        sword.DoScaleNormal();
        Host.Frame();
        Assert.True(rocks[1].activeSelf);
        Assert.False(rocks[0].activeSelf);
        sword.DoScaleBig();
        Host.Run(0.6f);
        Assert.True(rocks[2].activeSelf);
        Assert.False(rocks[1].activeSelf);
        Near(Vector3.one * 0.4f, pillar.transform.localScale);
        Assert.True(pillar.GetComponent<Rigidbody>().velocity.y > 0);
        Assert.Equal(RigidbodyConstraints.FreezePositionZ, sword.GetComponent<Rigidbody>().constraints);
        Assert.False(sword.IsObjectStatic());
        Assert.False(pickUp.GetActivated());
    }

    /// <summary>
    /// Each TubeTrigger pins its tube at any size but counts it only at size 1. It locks the tube
    /// and turns off its own collider. With all three counted, within 5.1 s the sprinkler reports
    /// activated, the water plays, the corn grows to 2.5 and the pillar shrinks to 0.1.
    /// </summary>
    [Fact]
    public void Three_normal_tubes_connect_the_sprinkler_that_grows_the_corn()
    {
        var sprinklerObject = Sound("Sprinkler");
        var corn = Obj("Corn");
        var pillar = Hidden("Pillar");
        var sprinkler = Add<Sprinkler>(sprinklerObject, "water", sprinklerObject.AddComponent<ParticleSystem>(), "corn", corn, "pillar", pillar, "waterSound", new AudioClip("water"));
        var snaps = new GameObject[3];
        var tubes = new ScaleObject[3];
        for (int i = 0; i < 3; i++)
        {
            tubes[i] = Scalable("Tube" + i, 0);
            var marker = Obj("Marker" + i);
            snaps[i] = Sound("Snap" + i);
            snaps[i].AddComponent<BoxCollider>();
            snaps[i].transform.position = new Vector3(i, 0, 7);
            Add<TubeTrigger>(snaps[i], "tube", Part(tubes[i]).gameObject, "tube2", Obj("Other" + i), "target", marker, "sprinkler", sprinklerObject);
        }
        Host.Frame();

        // Index 1 skips the tube's own collider, which GetComponentsInChildren lists first, and
        // takes the child part collider given to the trigger as tube.
        snaps[0].SendMessage("OnTriggerStay", tubes[0].GetComponentsInChildren<Collider>()[1]);
        Assert.Equal(new Vector3(0, 0, 7), tubes[0].transform.position);
        // At size 0 the tube is moved onto the snap point but its scale stays unlocked.
        Assert.False(tubes[0].GetCantScale());
        for (int i = 0; i < 3; i++)
        {
            tubes[i].SetCheckSize(1);
            snaps[i].SendMessage("OnTriggerStay", tubes[i].GetComponentsInChildren<Collider>()[1]);
            Locked(tubes[i]);
            Assert.False(snaps[i].GetComponent<Collider>().enabled);
        }
        Host.Run(5.1f);
        Assert.True(sprinkler.GetActivated());
        Assert.True(sprinklerObject.GetComponent<ParticleSystem>().isPlaying);
        Near(Vector3.one * 2.5f, corn.transform.localScale);
        Near(Vector3.one * 0.1f, pillar.transform.localScale);
    }
}
