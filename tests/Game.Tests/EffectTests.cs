/*
 * Each test builds a small scene from GameTest helpers, drives it with Host.Frame and Host.Run,
 * and sends trigger and collision messages itself through SendMessage, since the physics stub
 * makes no contacts. It then checks positions, scales, active flags, played sounds and component
 * state.
 */
using UnityEngine;
using Xunit;

/// <summary>Planets, timers and small effects.</summary>
public class EffectTests : GameTest
{
    /// <summary>
    /// xUnit builds a new instance for each test, so every test starts with its own manager.
    /// </summary>
    public EffectTests()
    {
        Manager();
    }

    [Fact]
    public void The_big_planet_brings_the_ship_to_land_and_turns_space_into_mars()
    {
        var planet = Scalable("Planet", 1);
        var rotator = Obj("Rotator");
        Add<BatRotation>(rotator, "rotAmount", 90f);
        var transition = Sound("Transition");
        var animator = transition.AddComponent<Animator>();
        var ground = Obj("Ground");
        ground.AddComponent<MeshRenderer>();
        var marsGround = new Material("mars");
        var mars = Hidden("Mars");
        var space = Obj("Space");
        var ship = Obj("Ship");
        Add<LandingShip>(ship, "planet", planet.gameObject, "tranformPoint", At("LandPoint", 0, 0, 20), "rotator", rotator, "transition", transition,
            "ground", ground, "groundMat", marsGround, "mars", mars, "space", space, "landingSound", new AudioClip("land"));
        // Before the planet grows, the ship stays at the origin.
        Host.Run(1);
        Assert.Equal(Vector3.zero, ship.transform.position);
        planet.DoScaleBig();
        Host.Run(1);
        // The yaw is read once the planet is big and again one frame later; equal values show the
        // rotator has stopped, while the ship has moved past z 1 toward the land point at z 20.
        float turned = rotator.transform.localEulerAngles.y;
        Host.Frame();
        Assert.True(ship.transform.position.z > 1);
        Assert.True(planet.GetCantScale());
        Assert.Equal(turned, rotator.transform.localEulerAngles.y, 3);
        // The ship's arrival at the planet is sent by hand as a trigger message.
        ship.SendMessage("OnTriggerEnter", Col(planet.gameObject));
        Host.Run(1);
        Assert.True(animator.GetBool("Active"));
        Assert.Equal(new[] { "land" }, Played(transition));
        Assert.True(space.activeSelf);
        // Space is still shown one second after the landing and gives way to Mars within 0.2 s
        // more.
        Host.Run(0.2f);
        Assert.True(mars.activeSelf);
        Assert.False(space.activeSelf);
        Assert.Same(marsGround, ground.GetComponent<Renderer>().material);
        // Precision 2 compares to two decimal places; 130/255 is about 0.51.
        Assert.Equal(130 / 255f, RenderSettings.ambientLight.g, 2);
    }

    [Fact]
    public void The_telescope_at_its_size_enlarges_the_planet_it_sees_and_shrinks_it_when_it_looks_away()
    {
        var telescope = Scalable("Telescope", 1);
        telescope.transform.position = new Vector3(0, 5, 0);
        var planet = Scalable("Planet", 0);
        planet.transform.position = new Vector3(0, 0, 10);
        // The rock starts with cantScale and cantSelect set and is the one object on the planet.
        var rock = Scalable("Rock", 1, "Object", "cantScale", true, "cantSelect", true);
        rock.transform.position = new Vector3(0, -5, 0);
        var pickUp = Add<PickUpObject>(rock.gameObject);
        var planetScript = Add<Planet>(planet.gameObject, "telescope", telescope.gameObject, "requiredSize", 2, "objectsOnPlanet", new[] { rock.gameObject });
        var lens = Obj("Lens");
        Add<Telescope>(lens, "planets", new[] { planet.gameObject });
        // The wall at x 5 gives the lens something to face once it turns away from the planet at z
        // 10.
        var wall = At("Wall", 5, 0, 0);
        wall.AddComponent<BoxCollider>();
        // While the telescope is at size 1 the planet stays at size 0.
        Host.Run(0.5f);
        Assert.Equal(0, planet.GetSize());
        telescope.DoScaleBig();
        Host.Run(0.5f);
        Assert.True(planetScript.GetActive());
        // Size 2 matches requiredSize and shows as a local scale of 2.
        Assert.Equal(2, planet.GetSize());
        Near(Vector3.one * 2, planet.transform.localScale);
        Assert.True(rock.GetCantScale());
        Scroll(rock, 0.1f);
        Assert.Equal("moving", Cursor.texture.name);

        // Yaw 90 turns the lens from +z to +x, away from the planet.
        lens.transform.rotation = Quaternion.Euler(0, 90, 0);
        Host.Frame();
        Assert.Equal(0, planet.GetSize());
        // The objects are switched on by hand first, so the checks below show that shrinking the
        // telescope turns the planet off and leaves the rock locked and not activated.
        planetScript.ActivateObjects(true);
        telescope.DoScaleNormal();
        Host.Frame();
        Assert.False(planetScript.GetActive());
        Assert.True(rock.GetCantScale());
        Assert.False(pickUp.GetActivated());
    }

    [Fact]
    public void The_still_looking_glass_burns_the_dead_leaf_it_points_at()
    {
        var glass = Scalable("LookingGlass", 1);
        Add<BurningLeaf>(glass.gameObject, "lookingGlass", glass.gameObject);
        var leaf = Scalable("DeadLeaf", 1);
        // The leaf sits 6 units along +z.
        leaf.transform.position = new Vector3(0, 0, 6);
        var pillar = Hidden("Pillar");
        Add<LeafDestroy>(leaf.gameObject, "pillar", pillar, "hasPillar", true, "fire", leaf.gameObject.AddComponent<ParticleSystem>(),
            "burnSound", new AudioClip("burn"), "sizzleSound", new AudioClip("sizzle"));
        Host.Run(0.5f);
        Assert.True(leaf.GetComponent<LeafDestroy>().GetBurning());
        Locked(leaf);
        Assert.True(leaf.GetComponent<ParticleSystem>().isPlaying);
        Assert.True(pillar.activeSelf);
        Assert.Equal(new[] { "burn", "sizzle" }, Played(leaf));
        // Three more seconds shrink the leaf to 0.01, grow the pillar to 10 and fade the sound to
        // zero.
        Host.Run(3);
        Near(Vector3.one * 0.01f, leaf.transform.localScale);
        Near(Vector3.one * 10, pillar.transform.localScale);
        Assert.Equal(0, leaf.GetComponent<AudioSource>().volume, 2);
    }

    [Fact]
    public void The_goal_object_in_the_goal_disappears_and_stops_the_scaling()
    {
        var goal = Scalable("Ball", 1);
        var target = Scalable("Target", 1);
        var animator = target.gameObject.AddComponent<Animator>();
        var goalTrigger = Obj("Goal");
        Add<GoalCollide>(goalTrigger, "goalObject", goal.gameObject, "scaleObject", target.gameObject);
        Host.Frame();
        // A trigger from any object other than the goal object leaves everything as it was.
        goalTrigger.SendMessage("OnTriggerEnter", Col(Obj("Other")));
        Host.Frame();
        Assert.True(goal.gameObject.activeSelf);
        goalTrigger.SendMessage("OnTriggerEnter", Col(goal.gameObject));
        Host.Frame();
        Assert.False(goal.gameObject.activeSelf);
        Assert.False(target.enabled);
        Assert.True(animator.GetBool("collided"));
    }

    [Fact]
    public void An_object_rides_its_fake_parent_while_touching_it()
    {
        var raft = At("Raft", 1, 0, 0);
        var crate = Obj("Crate");
        var rider = Add<FakeParent>(crate, "fakeParent", raft);
        Host.Frame();
        // The raft starts at x 1 and the crate at the origin.
        crate.SendMessage("OnCollisionEnter", new Collision(raft));
        raft.transform.position = new Vector3(3, 0, 0);
        Host.Frame();
        // The crate ends at x 3, the raft's new position.
        Assert.Equal(new Vector3(3, 0, 0), crate.transform.position);
        crate.SendMessage("OnCollisionExit", new Collision(raft));
        raft.transform.position = new Vector3(6, 0, 0);
        Host.Frame();
        // After the exit the crate no longer follows and stays at x 3.
        Assert.False(rider.collision);
        Assert.Equal(new Vector3(3, 0, 0), crate.transform.position);
    }

    [Fact]
    public void Timed_effects_hide_destroy_enable_and_shrink_on_time()
    {
        var debris = Obj("Debris");
        debris.AddComponent<DebrisDeactivate>();
        // Placed 10 units behind the origin; the billboard's forward of -z points toward it.
        var camera = At("Main Camera", 0, 0, -10);
        camera.tag = "MainCamera";
        var billboard = Obj("Billboard");
        Add<DestroyThisObject>(billboard, "destroyTime", 2f);
        var wall = Obj("Wall");
        var wallCol = wall.AddComponent<BoxCollider>();
        wallCol.enabled = false;
        Add<EnableCollider>(wall, "timer", 1f);
        var rubble = Obj("Rubble");
        rubble.AddComponent<ClearDebris>();
        Host.Frame();
        Near(Vector3.forward * -1, billboard.transform.forward);
        // By 1.1 s the one-second timer has enabled the wall's collider.
        Host.Run(1.1f);
        Assert.True(wallCol.enabled);
        Host.Run(1);
        // At 2.1 s the billboard is past its destroyTime of 2; a destroyed object tests false.
        Assert.False(billboard);
        Assert.True(debris.activeSelf);
        // At 5.1 s the debris is switched off and the rubble has shrunk below 0.2.
        Host.Run(3);
        Assert.False(debris.activeSelf);
        Assert.True(rubble.transform.localScale.x < 0.2f);
    }

    [Fact]
    public void The_tumbleweed_drifts_off_and_a_woken_body_does_not_fall_asleep()
    {
        var weed = Obj("Tumbleweed");
        weed.AddComponent<Tumbleweed>();
        var awake = Obj("Awake");
        var body = awake.AddComponent<Rigidbody>();
        awake.AddComponent<WakeUpRigidBody>();
        var sleeper = Obj("Sleeper").AddComponent<Rigidbody>();
        // In the stub a body at rest sleeps once stillTime passes 0.5 s, well within three seconds
        // of steps; the awake body shows WakeUpRigidBody keeps it from getting there.
        Host.Run(3);
        Assert.True(weed.transform.position.x < -1);
        Assert.True(weed.transform.position.z < -0.2f);
        Assert.False(body.IsSleeping());
        Assert.True(sleeper.IsSleeping());
    }

    [Fact]
    public void The_big_soda_can_sprays_itself_forward_for_four_seconds()
    {
        var can = Scalable("SodaCan", 1);
        var child = Obj("Label", "Untagged", can.gameObject);
        Add<FlyingCan>(can.gameObject, "sodaSpray", can.gameObject.AddComponent<ParticleSystem>(), "sodaCanSound", new AudioClip("fizz"));
        Host.Frame();
        can.DoScaleBig();
        // One second after growing, the can is locked, its child label is on layer 18, and it
        // sprays and moves along +z.
        Host.Run(1);
        Locked(can);
        Assert.Equal(18, child.layer);
        Assert.True(can.GetComponent<ParticleSystem>().isPlaying);
        Assert.True(can.GetComponent<Rigidbody>().velocity.z > 0);
        Assert.Equal(new[] { "fizz" }, Played(can));
        // At 4.1 s the spray has stopped and the constraints are FreezeRotation alone, leaving
        // position free.
        Host.Run(3.1f);
        Locked(can, false);
        Assert.False(can.GetComponent<ParticleSystem>().isPlaying);
        Assert.Equal(RigidbodyConstraints.FreezeRotation, can.GetComponent<Rigidbody>().constraints);
    }

    [Fact]
    public void Objects_in_both_tubes_launch_the_pippin_from_the_fountain()
    {
        var pippin = Obj("Pippin");
        var particles = Hidden("FountainParticles");
        var fountainObject = Obj("PippinFountain");
        var splash = fountainObject.AddComponent<ParticleSystem>();
        var fountain = Add<PippinFountain>(fountainObject, "pippin", pippin, "splash", splash, "fountainParticles", particles);
        var tube1 = Obj("Tube1");
        var tube2 = Obj("Tube2");
        Add<SmallTube>(tube1, "objectName", "Marble", "pippinFountain", fountainObject);
        Add<SmallTube>(tube2, "objectName", "Marble", "pippinFountain", fountainObject);
        var marble = Col(Obj("Marble"));
        Host.Frame();
        tube1.SendMessage("OnTriggerEnter", marble);
        // The same marble entering tube 1 twice counts once, and its exit brings the counter back
        // to 0.
        tube1.SendMessage("OnTriggerEnter", marble);
        Host.Frame();
        Assert.Equal(1, fountain.counter);
        Assert.True(splash.isPlaying);
        tube1.SendMessage("OnTriggerExit", marble);
        Assert.Equal(0, fountain.counter);
        // One marble in each tube launches the pippin: after 0.6 s it is at y 3 and scaled to 1.5.
        tube1.SendMessage("OnTriggerEnter", marble);
        tube2.SendMessage("OnTriggerEnter", marble);
        Host.Run(0.6f);
        Assert.True(particles.activeSelf);
        Assert.Equal(3, pippin.transform.position.y, 3);
        Near(Vector3.one * 1.5f, pippin.transform.localScale);
    }
}
