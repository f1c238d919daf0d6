/*
 * Tests the scripted props of the levels: the catapult, market stall, high striker, guillotine,
 * pots, bat, car, UFO, fly, fountains, dragon, gong and start-up spawner. Each test builds its
 * objects with the GameTest helpers, which set serialized fields from name and value pairs. It
 * then moves time on with Host.Run or Host.Frame and sends engine messages and animation events by
 * name through SendMessage. It checks positions, active flags, animator bools, layers and the
 * names of the clips played. A test fails if any script logs an exception, which the base class
 * checks when it is disposed.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

/// <summary>Hits, projectiles and spawns.</summary>
public class HitTests : GameTest
{
    /// <summary>
    /// The base constructor runs first, so the save folder is set and Host is reset before Manager
    /// builds this test's objects.
    /// </summary>
    public HitTests()
    {
        // With no fields, Manager gives the GameManager its three cursor textures. It creates
        // "Objects" and the TargetCirkle only when no "Objects" object exists, so each test gets
        // one set, which the car test later finds by name.
        Manager();
    }

    /// <summary>
    /// An object on layer 9 with no component added, used as what the third rock hits.
    /// </summary>
    static GameObject Ground()
    {
        var ground = Obj("Ground");
        // The rock that touches this object is expected to be gone within 0.6 seconds.
        ground.layer = 9;
        return ground;
    }

    [Fact]
    public void The_catapult_fires_rocks_as_far_as_its_size_and_a_hit_breaks_the_castle_and_drops_the_lance()
    {
        // The catapult is at size 2. The test expects the rock to land on the point whose index
        // matches the size: size 2 gives Point3 at z 15, and size 0 gives Point1 at z 5.
        var catapultSize = Scalable("Catapult", 2);
        var rotator = Obj("Catapult_Rotator");
        var animator = rotator.AddComponent<Animator>();
        var spawnPoint = At("SpawnPoint", 0, 2, 0);
        // Order matters: the first, second and third points stand for sizes 0, 1 and 2.
        Add<PointManager>(Obj("Points"), "points", new[] { At("Point1", 0, 0, 5), At("Point2", 0, 0, 10), At("Point3", 0, 0, 15) });
        var ammo = Sound("AmmoPrefab", tag: "CatapultAmmo");
        ammo.AddComponent<BoxCollider>();
        // All three speeds are 1. The test finds each launched rock by the name CatapultAmmo, not
        // by the prefab's name, so objectName and managerName must match "CatapultAmmo" and the
        // "Points" object above.
        Add<CatapultAmmo>(ammo, "objectName", "CatapultAmmo", "managerName", "Points", "smallAmmoSpeed", 1f, "medAmmoSpeed", 1f, "bigAmmoSpeed", 1f, "rockSound", new AudioClip("rock"));
        var catapult = Add<Catapult>(rotator, "launchRock", Host.Prefab(ammo), "catapult", catapultSize.gameObject, "spawnPoint", spawnPoint, "spawnSound", new AudioClip("spawn"));
        var castle = Obj("CastlePiece");
        var fractured = Hidden("Fractured");
        Add<Castle>(castle, "fracturedObject", fractured, "catapultRot", rotator);
        var lance = Obj("Lance").AddComponent<Animator>();
        Add<LanceFalling>(lance.gameObject, "castlePiece", castle);
        // The firing flag must still be off at 1.9 seconds and on at 2.1, so the first shot comes
        // in that window.
        Host.Run(1.9f);
        Assert.False(animator.GetBool("firing"));
        Host.Run(0.2f);
        Assert.True(animator.GetBool("firing"));

        // These animation events are sent in the order the firing clip would raise them.
        rotator.SendMessage("FakeRockSpawn");
        rotator.SendMessage("LaunchRock");
        rotator.SendMessage("SetFiringFalse");
        var rock = GameObject.Find("CatapultAmmo");
        Host.Run(1.1f);
        // Size 2 sends the rock to the third point, and it has arrived within 1.1 seconds.
        Assert.Equal(new Vector3(0, 0, 15), rock.transform.position);
        // Exactly one "spawn" is played on the catapult's size object, though two spawn events
        // came before it.
        Assert.Equal(new[] { "spawn" }, Played(catapultSize));
        Host.Run(2.1f);
        // After a further 2.1 seconds the catapult fires again without being asked.
        Assert.True(animator.GetBool("firing"));
        rotator.SendMessage("FakeRockSpawn");
        Host.Frame(4);
        // A destroyed UnityEngine.Object converts to false, so this checks that the first rock is
        // gone four frames after the next spawn.
        Assert.False(rock);

        // Shrinking the catapult to size 0 changes where the next rock lands.
        catapultSize.SetCheckSize(0);
        catapult.LaunchRock();
        var second = GameObject.Find("CatapultAmmo");
        Host.Run(1.1f);
        Assert.Equal(new Vector3(0, 0, 5), second.transform.position);
        // The castle is handed a collision with the rock, as the physics engine would hand it.
        castle.SendMessage("OnCollisionEnter", new Collision(second));
        Host.Frame(2);
        // Two frames later the rock is destroyed, the castle is swapped for its fractured pieces
        // and the lance's Fall bool is set.
        Assert.False(second);
        Assert.False(castle.activeSelf);
        Assert.True(fractured.activeSelf);
        Assert.True(lance.GetBool("Fall"));

        catapult.LaunchRock();
        var third = GameObject.Find("CatapultAmmo");
        // A rock that hits the layer-9 object is removed within 0.6 seconds.
        third.SendMessage("OnCollisionEnter", new Collision(Ground()));
        Host.Run(0.6f);
        Assert.False(third);
        catapult.LaunchRock();
        var fourth = GameObject.Find("CatapultAmmo");
        // A rock that hits nothing is still removed within 4.4 seconds.
        Host.Run(4.4f);
        Assert.False(fourth);
    }

    [Fact]
    public void Catapult_ammo_bounces_off_the_market_stall_by_its_size()
    {
        // The stall is at size 1, so the bounce with index 1 is expected and the one with index 2
        // is not.
        var stall = Scalable("Stall", 1);
        var awning = Obj("Awning");
        // Each bounce is a fresh object made into a prefab, so its spawned copy is found as
        // "<name>(Clone)".
        GameObject Bounce(string name) => Host.Prefab(Obj(name));
        var trigger = At("StallTrigger", 3, 1, 0);
        Add<Marketstall>(trigger, "bounceAmmo0", Bounce("Bounce0"), "bounceAmmo1", Bounce("Bounce1"), "bounceAmmo2", Bounce("Bounce2"), "bounceMarket", awning,
            "marketstall", stall.gameObject, "bounceSound", new AudioClip("bounce"));
        var ammo = Obj("Rock", "CatapultAmmo");
        Host.Frame();
        // Col gives the rock a BoxCollider, and the trigger is handed that collider.
        trigger.SendMessage("OnTriggerEnter", Col(ammo));
        Host.Frame();
        Assert.False(ammo);
        // The bounce rock appears at the trigger's own position, (3, 1, 0), and the incoming rock
        // is destroyed.
        Assert.Equal(new Vector3(3, 1, 0), GameObject.Find("Bounce1(Clone)").transform.position);
        Assert.Null(GameObject.Find("Bounce2(Clone)"));
        Assert.Equal(new[] { "bounce" }, Played(stall));
    }

    [Fact]
    public void A_big_weight_drives_the_high_striker_up_to_ring_the_bell_and_bounces_back()
    {
        var weight = Scalable("Weight", 2);
        var counter = Obj("ScoreCounter");
        counter.AddComponent<Rigidbody>();
        var button = Obj("Button");
        var pole = Sound("Pole");
        pole.AddComponent<BoxCollider>();
        // The big weight, at size 2, is expected to hit hard enough to reach the bell.
        Add<StrongmanPole>(pole, "weight", weight.gameObject, "midpoint", At("Mid", 0, 1, 2), "scoreCounter", counter, "smallPush", 100f, "bigPush", 1000f, "button", button,
            "wrongSize", new AudioClip("wrong"), "swoosh", new AudioClip("swoosh"));
        var pillar = Hidden("BellPillar");
        var bell = Sound("Bell");
        Add<Bell>(bell, "scoreCounter", counter, "bellPillar", pillar, "bellSound", new AudioClip("ding"), "spawnSound", new AudioClip("spawn"));
        Host.Frame();
        // Part hands the pole a child collider named "Col" under the weight, not the weight's own
        // collider.
        pole.SendMessage("OnTriggerEnter", Part(weight));
        Host.Run(0.3f);
        // Within 0.3 seconds the weight is snapped to the midpoint, the counter shoots up at 20
        // and the button sinks to z -0.2.
        Assert.Equal(new Vector3(0, 1, 2), weight.transform.position);
        Assert.Equal(20, counter.GetComponent<Rigidbody>().velocity.y, 2);
        Assert.Equal(-0.2f, button.transform.localPosition.z, 3);
        // While the striker runs, the weight can't be resized and the pole's collider is off, so
        // the pole can't trigger again.
        Assert.True(weight.GetCantScale());
        Assert.False(pole.GetComponent<Collider>().enabled);
        bell.SendMessage("OnTriggerEnter", Col(counter));
        // A second hit on the bell plays only the ding. The pillar and its spawn sound come from
        // the first hit, as the clip order shows.
        bell.SendMessage("OnTriggerEnter", Col(counter));
        Assert.True(pillar.activeSelf);
        Assert.Equal(new[] { "ding", "spawn", "ding" }, Played(bell));
        Host.Run(0.8f);
        // After 0.8 seconds the pole plays "wrong" and pushes the weight upward. After another 0.5
        // seconds the weight can be resized again and the pole's collider is back on.
        Assert.Contains("wrong", Played(pole));
        Assert.True(weight.GetComponent<Rigidbody>().velocity.y > 0);
        Host.Run(0.5f);
        Assert.False(weight.GetCantScale());
        Assert.True(pole.GetComponent<Collider>().enabled);
    }

    [Fact]
    public void The_big_pumpkin_on_the_guillotine_is_sliced_and_gives_its_pillar()
    {
        var guillotine = Scalable("Guillotine", 1);
        var blade = Obj("BladeModel");
        var bladeCol = Hidden("Blade");
        var button = Sound("GuillotineButton");
        button.AddComponent<BoxCollider>();
        // The pumpkin is at size 2, with a "Normal" child that is hidden once it is sliced.
        var pumpkin = Scalable("Jack 'O Lantern", 2);
        var normal = Obj("Normal", "Untagged", pumpkin.gameObject);
        var sliced = Hidden("Sliced");
        var halves = new[] { Obj("Half1"), Obj("Half2") };
        var pillar = Hidden("PumpkinPillar");
        pillar.AddComponent<Rigidbody>();
        Add<SlicedPumpkin>(pumpkin.gameObject, "slicedPumpkin", sliced, "normalPumpkin", normal, "half1", halves[0], "half2", halves[1], "pumpkinPillar", pillar,
            "hasPillar", true, "spawnSound", new AudioClip("spawn"));
        Add<Guillotine>(button, "midpoint", At("Mid", 1, 0, 1), "button", Obj("Plate"), "blade", blade, "bladeCollider", bladeCol, "guillotine", guillotine.gameObject,
            "wrongSize", new AudioClip("wrong"));
        Host.Frame();
        // The plate is handed a child collider of the pumpkin, as with the pole above.
        button.SendMessage("OnTriggerEnter", Part(pumpkin));
        Host.Run(0.3f);
        // Within 0.3 seconds the pumpkin is moved to the midpoint, the blade's collider is shown,
        // the blade is at z 2 and the guillotine can't be resized.
        Assert.Equal(new Vector3(1, 0, 1), pumpkin.transform.position);
        Assert.True(bladeCol.activeSelf);
        Assert.Equal(2, blade.transform.localPosition.z, 3);
        Assert.True(guillotine.GetCantScale());
        // The blade collider meeting the pumpkin starts the slice.
        pumpkin.SendMessage("OnTriggerEnter", Col(bladeCol));
        Host.Run(1.1f);
        // After 1.1 seconds the sliced pumpkin replaces the whole one. Its pillar is shown and
        // thrown upward, and the blade is back at z 5.5 with its collider hidden.
        Assert.True(sliced.activeSelf);
        Assert.False(normal.activeSelf);
        Assert.True(pillar.activeSelf);
        Assert.True(pillar.GetComponent<Rigidbody>().velocity.y > 0);
        Assert.False(bladeCol.activeSelf);
        Assert.Equal(5.5f, blade.transform.localPosition.z, 3);
        // After 4.1 seconds more, the guillotine can be resized again, the pumpkin is destroyed
        // and each half has shrunk to 0.01.
        Host.Run(4.1f);
        Assert.False(guillotine.GetCantScale());
        Assert.False(pumpkin);
        Near(Vector3.one * 0.01f, halves[0].transform.localScale);
    }

    [Fact]
    public void A_pot_breaks_on_the_bottom_and_water_pushes_a_pushable_pot()
    {
        var pot = Obj("Pot");
        // The pot's rigidbody is kinematic, yet it is still expected to move once water hits it,
        // because pushableByWater is on.
        pot.AddComponent<Rigidbody>().isKinematic = true;
        var broken = Hidden("BrokenPot");
        broken.transform.parent = pot.transform;
        var hidden = Hidden("Hidden");
        var water1 = Sound("Water1").AddComponent<ParticleSystem>();
        water1.Play();
        var water2 = Obj("Water2").AddComponent<ParticleSystem>();
        Add<BreakPot>(pot, "brokenPot", broken, "hiddenObject", hidden, "pushableByWater", true, "water1", water1, "water2", water2);
        var lid = Obj("Lid");
        var brokenLid = Hidden("BrokenLid");
        Add<TombLid>(lid, "objName", "Pot", "brokenlid", brokenLid);
        Host.Frame();
        // The particle hit names the first water's object, which is playing at the time.
        pot.SendMessage("OnParticleCollision", water1.gameObject);
        Host.Frame();
        // The pot is pushed toward negative x and the first water stops playing.
        Assert.True(pot.GetComponent<Rigidbody>().velocity.x < 0);
        Assert.False(water1.isPlaying);
        // The lid ignores an object of any other name and breaks only for one named "Pot", as its
        // objName says.
        lid.SendMessage("OnCollisionEnter", new Collision(Obj("Rock")));
        Assert.True(lid.activeSelf);
        lid.SendMessage("OnCollisionEnter", new Collision(pot));
        Assert.False(lid.activeSelf);
        Assert.True(brokenLid.activeSelf);
        // Hitting an object tagged BottomLayer breaks the pot. The broken pot is detached from the
        // pot before the pot is deactivated, since a child of an inactive object is not shown.
        pot.SendMessage("OnCollisionEnter", new Collision(Obj("Floor", "BottomLayer")));
        Assert.True(broken.activeSelf);
        Assert.Null(broken.transform.parent);
        Assert.True(hidden.activeSelf);
        Assert.False(pot.activeSelf);
    }

    [Fact]
    public void The_bat_is_caught_and_gives_a_pillar_and_the_rocket_blows_up_the_car()
    {
        var caught = Hidden("CaughtBat");
        var pillar = Host.Prefab(Obj("BatPillar"));
        var thorns = Obj("Thorns");
        var catcher = Obj("Catcher");
        Add<Batcatcher>(catcher, "bat", caught, "pillar", pillar, "pillarSpawnLocation", At("PillarSpot", 2, 0, 2), "thorns", thorns);
        var rotator = Obj("BatRotator");
        // With rotAmount 90, the rotator is expected at 90 degrees after one second.
        Add<BatRotation>(rotator, "rotAmount", 90f);
        var rocket = Obj("Rocket");
        var car = Obj("Car");
        var item = Hidden("Item");
        var boom = Sound("Boom");
        Add<CarExplosion>(car, "hasItem", true, "target", rocket, "particles", boom.AddComponent<ParticleSystem>(), "item", item, "objectsParent", GameObject.Find("Objects"),
            "rotator", rotator, "source", boom.GetComponent<AudioSource>(), "cam", Obj("Camera"), "explosionSound", new AudioClip("boom"));
        Host.Run(1);
        // After one second the catcher is on layer 14.
        Assert.Equal(14, catcher.layer);
        Assert.Equal(90, rotator.transform.localEulerAngles.y, 1);
        var bat = Obj("Bat");
        // The bat is destroyed, the caught bat is shown and the pillar is cloned at the spawn spot
        // (2, 0, 2).
        catcher.SendMessage("OnTriggerEnter", Col(bat));
        Host.Frame();
        Assert.False(bat);
        Assert.True(caught.activeSelf);
        Assert.Equal(new Vector3(2, 0, 2), GameObject.Find("BatPillar(Clone)").transform.position);

        // The rotator's angle is recorded so the test can check that it stops turning once the car
        // explodes.
        float turned = rotator.transform.localEulerAngles.y;
        car.SendMessage("OnTriggerEnter", Col(rocket));
        Host.Run(1);
        Assert.Equal(turned, rotator.transform.localEulerAngles.y, 1);
        // The explosion plays its particles, shows the item under "Objects" and hides the car.
        Assert.True(boom.GetComponent<ParticleSystem>().isPlaying);
        Assert.True(item.activeSelf);
        Assert.Same(GameObject.Find("Objects").transform, item.transform.parent);
        Assert.False(car.activeSelf);
    }

    [Fact]
    public void The_carried_big_ufo_beams_up_the_cow_and_swaps_it_for_a_pillar()
    {
        // Drag needs a main camera and the ground to turn a ground point into a mouse position.
        CameraAndGround();
        // LayerMask 1 has only bit 0 set, which matches the ground on layer 0.
        var ufo = Scalable("UFO", 2, "Object", "hitLayers", (LayerMask)1);
        var disc = Sound("Disc", ufo.gameObject);
        Add<UFORot>(disc, "rotAmount", 180f);
        var beam = Hidden("Beam");
        var cowPoint = Obj("CowPoint");
        Add<Laser>(Obj("Laser"), "ufo", ufo.gameObject, "laserBeam", beam, "cowPoint", cowPoint);
        var cow = Sound("Cow");
        var pillar = Host.Prefab(Obj("CowPillar"));
        Add<Cow>(cow, "beam", beam, "ufo", ufo.gameObject, "transformPoint", At("Up", 0, 8, 0), "pillar", pillar, "groundPoint", At("GroundPoint", 0, 0, 0),
            "cowSound", new AudioClip("moo"));
        Host.Frame();
        Assert.False(beam.activeSelf);
        // ScreenPointOver maps the ground point (0, 0, 0) to x 0 and y 0, which gives the middle
        // of the screen: half its width and half its height.
        Drag(ufo, new Vector3(0, 0, 0));
        // The beam is shown only after the UFO has been carried for 1.5 seconds and dragged once
        // more.
        Host.Run(1.5f);
        Drag(ufo, new Vector3(0, 0, 0));
        Assert.True(beam.activeSelf);
        // While the beam is on, the cow point moves to layer 14, the disc's volume is 0.4 and the
        // disc is turning.
        Assert.Equal(14, cowPoint.layer);
        Assert.Equal(0.4f, disc.GetComponent<AudioSource>().volume, 1);
        Assert.NotEqual(0, disc.transform.localEulerAngles.z);

        // Staying in the beam lifts the cow on the next drag frame and plays "moo" once.
        cow.SendMessage("OnTriggerStay", Col(beam));
        Drag(ufo, new Vector3(0, 0, 0));
        Assert.True(cow.transform.position.y > 0);
        Assert.Equal(new[] { "moo" }, Played(cow));
        // Reaching the cow point destroys the cow within six frames and clones its pillar at the
        // UFO's position.
        cow.SendMessage("OnTriggerStay", Col(cowPoint));
        Host.Frame(6);
        Assert.False(cow);
        Assert.Equal(ufo.transform.position, GameObject.Find("CowPillar(Clone)").transform.position);
        // Letting go of the UFO hides the beam by the next frame.
        ufo.SendMessage("OnMouseUp");
        Host.Frame();
        Assert.False(beam.activeSelf);
    }

    [Fact]
    public void The_fly_leaves_when_the_dust_rises_and_its_tentacle_calls_the_alien()
    {
        var dust = Hidden("Dust");
        var tentacle = Obj("Tentacle");
        var pillar = Sound("Pillar");
        // The pillar gets its AudioSource before it is hidden, so its played clips can be read
        // afterwards.
        pillar.SetActive(false);
        var fake = Obj("FakePillar");
        var newFly = Hidden("NewFly");
        var seedling = Obj("Seedling");
        var head = Hidden("AlienHead");
        var alien = Sound("Alien");
        Add<Alien>(alien, "seedling", seedling, "alienHead", head, "groundDust", alien.AddComponent<ParticleSystem>(), "alienSound", new AudioClip("alien"));
        var other = Hidden("OtherTentacle");
        // The other tentacle starts below the ground at y -2 and is expected at y 1 afterwards.
        other.transform.position = new Vector3(3, -2, 0);
        var fly = Obj("Fly");
        Add<Fly>(fly, "dust", dust, "flyPoint", At("FlyPoint", 0, 0, 10), "tentacle", tentacle, "fakepillar", fake, "pillar", pillar, "fly", newFly, "alien", alien,
            "tentacles", new[] { other }, "whooshSound", new AudioClip("whoosh"));
        Host.Run(1);
        // While the dust is hidden, the fly stays where it is.
        Assert.Equal(Vector3.zero, fly.transform.position);
        dust.SetActive(true);
        // Once the dust is shown, the fly reaches its fly point within 5.6 seconds.
        Host.Run(5.6f);
        Assert.Equal(new Vector3(0, 0, 10), fly.transform.position);
        // Touching the tentacle swaps the pillars and the flies and hides the seedling. It also
        // shows the alien head at its set local position and raises the other tentacle.
        fly.SendMessage("OnTriggerEnter", Col(tentacle));
        Host.Run(0.6f);
        Assert.True(pillar.activeSelf);
        Assert.False(fake.activeSelf);
        Assert.True(newFly.activeSelf);
        Assert.False(fly.activeSelf);
        Assert.False(seedling.activeSelf);
        Assert.True(head.activeSelf);
        Assert.Equal(new Vector3(0, -0.35f, 0.3f), head.transform.localPosition);
        Assert.True(other.activeSelf);
        Assert.Equal(1, other.transform.position.y, 3);
        // Played maps each clip to its name with ?., so a clip played while null shows up as a
        // null entry after "whoosh".
        Assert.Equal(new[] { "whoosh", null }, Played(pillar));
    }

    [Fact]
    public void Fountains_at_their_sizes_shoot_the_water_on_and_open_the_flower()
    {
        // The fountain's size equals requiredSize 1, and the second bush is at size 0.
        var fountainSize = Scalable("FountainSize", 1);
        var bush1 = Scalable("Bush1", 1);
        var bush2 = Scalable("Bush2", 0);
        var water = Sound("Water");
        var waterAnimator = water.AddComponent<Animator>();
        Add<ShootWater>(water, "waterSounds", new[] { new AudioClip("splash1") }, "fountain", fountainSize.gameObject);
        var fountain = Sound("Fountain");
        Add<Fountain>(fountain, "fountain", fountainSize.gameObject, "projectile", water, "projectileName", "WaterBall", "requiredSize", 1, "splashSound", new AudioClip("splash"));
        var finalWater = Hidden("FinalWater");
        var final = Obj("FinalFountain");
        Add<Fountain>(final, "fountain", fountainSize.gameObject, "projectile", finalWater, "projectileName", "WaterBall", "requiredSize", 1, "finalFountain", true,
            "bush1", bush1.gameObject, "bush2", bush2.gameObject);
        var open = Hidden("OpenFlower");
        var closed = Obj("ClosedFlower");
        var flower = Obj("Flower");
        Add<OpenFlower>(flower, "openFlower", open, "closedFlower", closed, "fountain", fountainSize.gameObject, "projectileName", "WaterBall", "requiredSize", 1,
            "bush1", bush1.gameObject, "bush2", bush2.gameObject);
        // Col gives the ball a BoxCollider. The ball's name must match projectileName "WaterBall".
        var ball = Col(Obj("WaterBall"));
        Host.Frame();
        fountain.SendMessage("OnTriggerEnter", ball);
        // Entering the first fountain sets the water's Shoot bool and plays "splash".
        Assert.True(waterAnimator.GetBool("Shoot"));
        Assert.Equal(new[] { "splash" }, Played(fountain));
        // The water's animation events run in clip order. The fountain can't be resized between
        // NotScaleable and MakeScaleable, and DeactivateShoot clears Shoot.
        water.SendMessage("ShootSound");
        water.SendMessage("NotScaleable");
        Assert.True(fountainSize.GetCantScale());
        water.SendMessage("MakeScaleable");
        water.SendMessage("DeactivateShoot");
        Assert.False(waterAnimator.GetBool("Shoot"));
        Assert.False(fountainSize.GetCantScale());
        Assert.Equal(new[] { "splash1" }, Played(water));

        final.SendMessage("OnTriggerEnter", ball);
        flower.SendMessage("OnTriggerEnter", ball);
        Host.Run(0.4f);
        // After 0.4 seconds the final water is shown and the open flower replaces the closed one,
        // grown to 0.55.
        Assert.True(finalWater.activeSelf);
        Assert.True(open.activeSelf);
        Assert.False(closed.activeSelf);
        Near(Vector3.one * 0.55f, open.transform.localScale);
    }

    [Fact]
    public void The_dragon_roars_breathes_fire_and_burns_the_tree_on_its_animation_events()
    {
        var dragon = Sound("Dragon");
        // The list is handed to the field under its own name, "leafes".
        var leaves = new List<GameObject> { Obj("Leaf1"), Obj("Leaf2") };
        var pillar = Hidden("Pillar");
        var fire = Obj("Fire").AddComponent<ParticleSystem>();
        Add<Dragon>(dragon, "roar", new AudioClip("roar"), "fire", new AudioClip("fire"), "burningTree", new AudioClip("burn"), "fireBreath", fire,
            "smoke", dragon.AddComponent<ParticleSystem>(), "leafes", leaves, "pillar", pillar);
        Host.Frame();
        // The three animation events are sent in clip order, and each plays its clip once in that
        // order.
        dragon.SendMessage("PlayRoar");
        dragon.SendMessage("PlayFire");
        dragon.SendMessage("BurnTree");
        Assert.True(fire.isPlaying);
        // Burning moves the leaves to layer 11. After 1.3 seconds a leaf is destroyed and the
        // pillar is shown at scale 0.1.
        Assert.Equal(11, leaves[0].layer);
        Host.Run(1.3f);
        Assert.False(leaves[1]);
        Assert.True(pillar.activeSelf);
        Near(Vector3.one * 0.1f, pillar.transform.localScale);
        Assert.Equal(new[] { "roar", "fire", "burn" }, Played(dragon));
    }

    [Fact]
    public void The_drumstick_swings_on_a_big_gong_that_wakes_the_dragon()
    {
        var stick = Obj("DrumStick");
        stick.AddComponent<DrumStick>();
        var gong = Scalable("Gong", 2);
        var awake = Hidden("DragonAwake");
        var asleep = Obj("DragonAsleep");
        Add<DragonGong>(gong.gameObject, "gongNoise", new AudioClip("gong"), "loudGong", new AudioClip("loud"), "gong", Obj("GongPlate"), "dragonAwake", awake,
            "dragonAsleep", asleep, "cam", Obj("Camera"), "drumStick", stick);
        // The drumstick swings on its own and is back at angle 0 after 1.3 seconds.
        Host.Run(0.3f);
        Assert.NotEqual(0, stick.transform.localEulerAngles.y);
        Host.Run(1);
        Assert.Equal(0, stick.transform.localEulerAngles.y, 1);
        gong.SendMessage("OnTriggerEnter", Col(stick));
        // Two hits in a row play a single "loud", which comes from the big gong.
        gong.SendMessage("OnTriggerEnter", Col(stick));
        Host.Run(0.4f);
        // The dragon is still asleep at 0.4 seconds and awake by 0.7.
        Assert.True(asleep.activeSelf);
        Host.Run(0.3f);
        Assert.False(asleep.activeSelf);
        Assert.True(awake.activeSelf);
        Assert.Equal(new[] { "loud" }, Played(gong));
        Host.Run(1.5f);
        // After 1.5 seconds the gong can be struck again, and it plays "loud" a second time.
        gong.SendMessage("OnTriggerEnter", Col(stick));
        Assert.Equal(new[] { "loud", "loud" }, Played(gong));
    }

    [Fact]
    public void A_copy_of_the_object_is_spawned_at_the_start()
    {
        var prefab = Host.Prefab(Obj("Crate"));
        var spawner = At("CrateSpawner", 4, 1, 4);
        Add<InstantiateObject>(spawner, "gObject", prefab);
        // After three frames the clone stands at the spawner's position (4, 1, 4).
        Host.Frame(3);
        Assert.Equal(new Vector3(4, 1, 4), GameObject.Find("Crate(Clone)").transform.position);
    }
}
