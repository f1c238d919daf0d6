/*
 * Checks the water, sea, ice and season behaviours. Each test builds scene objects with the
 * GameTest helpers and wires a component's fields through Add's name/value pairs. It then moves
 * simulated time forward with Host.Frame or Host.Run and asserts positions, active flags, animator
 * parameters, volumes and the clips that Played recorded. Sizes change only through the scalable
 * objects' own calls: DoScaleBig, DoScaleSmall, DoScaleNormal and SetCheckSize. Collisions and
 * animation events are sent as messages, with the other side built by Col or given as a collider.
 * xUnit builds a new class instance for each test, so each test gets its own manager from the
 * constructor.
 */
using UnityEngine;
using Xunit;

/// <summary>Water, sea, ice and seasons.</summary>
public class WaterTests : GameTest
{
    /// <summary>
    /// Used by tests that set or read the active object, or read the music clip from the manager's
    /// AudioSource.
    /// </summary>
    readonly GameManagerWorld manager;

    public WaterTests()
    {
        // Created in the constructor, so the manager exists before any test builds its objects.
        manager = Manager();
    }

    [Fact]
    public void The_anchor_size_sets_the_rope_depth_and_hooks_the_skull()
    {
        var anchor = Scalable("Anchor", 0);
        var rope = Sound("Rope");
        // The size-to-depth map is small 1, med 2 and big -3. Only the big value is checked, after
        // the anchor grows from size 0.
        Add<Anchor>(rope, "anchor", anchor.gameObject, "small", 1f, "med", 2f, "big", -3f, "bubbleBurst", new AudioClip("bubble"));
        var point = At("AnchorPoint", 0, -5, 0);
        var skull = Obj("Skull");
        Add<Skull>(skull, "anchor", anchor.gameObject, "anchorPoint", point);
        // One frame runs before any size change, so the components have started when the anchor
        // grows.
        Host.Frame();
        anchor.DoScaleBig();
        Host.Run(1.1f);
        // After 1.1 s the rope's local y must equal the big depth, -3, to three decimals, and the
        // bubble clip must have played exactly once.
        Assert.Equal(-3, rope.transform.localPosition.y, 3);
        Assert.Equal(new[] { "bubble" }, Played(rope));
        // The trigger comes from the anchor object itself. One frame later the skull must sit
        // exactly on AnchorPoint at (0, -5, 0).
        skull.SendMessage("OnTriggerEnter", Col(anchor.gameObject));
        Host.Frame();
        Assert.Equal(new Vector3(0, -5, 0), skull.transform.position);
    }

    [Fact]
    public void Sun_and_moon_sail_the_boat_from_point_to_point_until_the_crate_opens()
    {
        var sun = Scalable("Sun", 0);
        var moon = Scalable("Moon", 1);
        var points = new[] { At("Start", 0, 0, 0), At("Point1", 4, 0, 0), At("Point2", 4, 0, 4), At("End", 0, 0, 8) };
        var closed = Obj("ClosedCrate");
        var open = Hidden("OpenCrate");
        var boat = Sound("Boat");
        Add<Boat>(boat, "sun", sun.gameObject, "moon", moon.gameObject, "startPoint", points[0], "point1", points[1], "point2", points[2], "endPoint", points[3],
            "closedCrate", closed, "openCrate", open, "splashSound", new AudioClip("splash"));
        // The sun starts at size 0 and the boat stays silent until the sun changes size.
        Host.Frame();
        Assert.Empty(Played(boat));
        // Growing the sun to normal plays the splash once, in the same frame.
        sun.DoScaleNormal();
        Host.Frame();
        Assert.Equal(new[] { "splash" }, Played(boat));
        // Each pair is (moon size, index into points). Size 0 sails to Point1, size 2 to Point2,
        // and size 0 again to End, in that order.
        var moves = new[] { (0, 1), (2, 2), (0, 3) };
        foreach (var (moonSize, point) in moves)
        {
            moon.SetCheckSize(moonSize);
            // Five seconds per leg. The boat must then be within 0.1 of the target, and the
            // arrival is reported to the boat with a trigger from that point.
            Host.Run(5);
            Near(points[point].transform.position, boat.transform.position, 0.1f);
            boat.SendMessage("OnTriggerEnter", Col(points[point]));
        }
        // With the boat at End, setting the moon to size 2 swaps the closed crate for the open one
        // within one frame.
        moon.SetCheckSize(2);
        Host.Frame();
        Assert.True(open.activeSelf);
        Assert.False(closed.activeSelf);

        // Shrinking the sun undoes the voyage within 0.4 s. The boat is back at Start (the
        // origin), the closed crate shows again and the boat is scaled almost to nothing.
        sun.DoScaleSmall();
        Host.Run(0.4f);
        Assert.Equal(Vector3.zero, boat.transform.position);
        Assert.True(closed.activeSelf);
        Assert.True(boat.transform.localScale.x < 0.01f);
    }

    [Fact]
    public void The_crocodile_opens_for_a_big_fishing_line_once_the_boat_arrives()
    {
        var croc = Obj("Crocodile").AddComponent<Animator>();
        var boat = Obj("Boat");
        // The fishing line starts at size 2, which the test name calls big. The crocodile still
        // stays shut for the first half second, until the boat reaches the trigger.
        var line = Scalable("FishingLine", 2);
        var pillar = Scalable("Pillar", 1);
        // The pillar starts inactive, so the later check shows that the crocodile trigger turned
        // it on.
        pillar.gameObject.SetActive(false);
        var trigger = Sound("CrocTrigger");
        Add<Crocodile>(trigger, "crocodile", croc.gameObject, "boat", boat, "fishingLine", line.gameObject, "pillar", pillar.gameObject, "crocodileSound", new AudioClip("croc"));
        Host.Run(0.5f);
        Assert.False(croc.GetBool("Open"));
        trigger.SendMessage("OnTriggerEnter", Col(boat));
        Host.Run(0.5f);
        Assert.True(croc.GetBool("Open"));
        Assert.True(pillar.gameObject.activeSelf);
        Assert.Equal(new[] { "croc" }, Played(trigger));
        // Bringing the line down to normal closes the crocodile and hides the pillar again within
        // one frame.
        line.DoScaleNormal();
        Host.Frame();
        Assert.False(croc.GetBool("Open"));
        Assert.False(pillar.gameObject.activeSelf);
    }

    [Fact]
    public void The_moon_raises_the_submarine_which_dives_and_floats_where_it_arrives()
    {
        var moon = Scalable("Moon", 1);
        var bigPos = At("BigPos", 0, 6, 0);
        var panel = Sound("Panel");
        var panelAnimator = panel.AddComponent<Animator>();
        var under = Hidden("Underwater");
        var above = Obj("Abovewater");
        var sub = Obj("Submarine");
        var subAnimator = sub.AddComponent<Animator>();
        // The submarine's animator starts disabled, so the test can show that arriving at BigPos
        // turns it on.
        subAnimator.enabled = false;
        Add<MoveSubmarineUp>(sub, "moon", moon.gameObject, "panel", panel, "smallPos", At("SmallPos", 0, 0, 0), "medPos", At("MedPos", 0, 3, 0), "bigPos", bigPos,
            "underwater", under, "abovewater", above, "splash", new AudioClip("splash"));
        Host.Run(1);
        // With the moon at size 1 the submarine settles at MedPos's height, 3. Growing the moon
        // moves it to BigPos's height, 6.
        Assert.Equal(3, sub.transform.position.y, 1);
        moon.DoScaleBig();
        Host.Run(1);
        Assert.Equal(6, sub.transform.position.y, 1);
        // Arriving at BigPos locks the moon (GetCantScale is true) and starts the Diving
        // animation.
        sub.SendMessage("OnTriggerEnter", Col(bigPos));
        Assert.True(moon.GetCantScale());
        Assert.True(subAnimator.enabled);
        Assert.True(subAnimator.GetBool("Diving"));
        // The moon is made the active object so the test can show that DeepEnough clears it.
        manager.SetActiveObject(moon.gameObject);
        // These messages stand in for animation events and are sent by the names the component
        // answers to. The splash plays on the panel's source, not the submarine's.
        sub.SendMessage("PlaySpalsh");
        sub.SendMessage("DeepEnough");
        Assert.True(panelAnimator.GetBool("Active"));
        Assert.Equal(new[] { "splash" }, Played(panel));
        Assert.True(under.activeSelf);
        Assert.False(above.activeSelf);
        Assert.Null(manager.GetActiveObject());

        var diver = Obj("Diver");
        var seabed = At("Seabed", 0, -4, 0);
        var floating = Add<ObjectFloating>(diver, "floatStrength", 1f);
        // Floating starts disabled, so the test can show that reaching the seabed enables it.
        floating.enabled = false;
        // The diver tweens to Seabed over 0.5 s, so after 1 s it should be at y -4.
        Add<SubmarineUnderwater>(diver, "movePos", seabed, "tweenTime", 0.5f);
        Host.Run(1);
        Assert.Equal(-4, diver.transform.position.y, 1);
        diver.SendMessage("OnTriggerEnter", Col(seabed));
        Host.Run(1);
        Assert.True(floating.enabled);
        // The expected height uses the previous frame's time. For example, at Time.time 2.1 with
        // deltaTime 0.1 the expected y is -4 + sin(2.0), about -3.09, checked to two decimals.
        Assert.Equal(-4 + Mathf.Sin(Time.time - Time.deltaTime), diver.transform.position.y, 2);
    }

    [Fact]
    public void A_big_waterwheel_floats_the_canoe_to_its_place_and_runs_the_mill()
    {
        var wheel = Scalable("Waterwheel", 1);
        var canoeExtra = Hidden("CanoeExtra");
        var canoe = Sound("Canoe");
        Add<FloatingObject>(canoe, "waterwheel", wheel.gameObject, "finalPos", At("Final", 5, 0, 0), "resizeSize", 2f, "timerValue", 1f, "canoeObj1", canoeExtra,
            "spawnSound", new AudioClip("spawn"), "source", canoe.GetComponent<AudioSource>());
        var millSource = Sound("MillSound").GetComponent<AudioSource>();
        var water = Obj("Water").AddComponent<ParticleSystem>();
        var still = Obj("Still").AddComponent<ParticleSystem>();
        // The Watermill sits on the waterwheel object itself. The sprinkler is built inline only
        // to fill that field.
        Add<Watermill>(wheel.gameObject, "millSource", millSource, "water", water, "waterNoCurrent", still, "sprinkler", Add<Sprinkler>(Obj("Sprinkler")).gameObject);
        Host.Run(1.1f);
        // At the starting size 1 the still-water particles play and the mill plays at volume 0.1.
        Assert.True(still.isPlaying);
        Assert.Equal(0.1f, millSource.volume, 2);
        wheel.DoScaleBig();
        Host.Run(0.9f);
        // 0.9 s after the wheel grows, the extra canoe part is still hidden, but the water
        // particles have already replaced the still ones.
        Assert.False(canoeExtra.activeSelf);
        Assert.True(water.isPlaying);
        Assert.False(still.isPlaying);
        // Six more seconds let the canoe reach Final at x 5 and grow to resizeSize 2. The mill's
        // volume rises to 0.4.
        Host.Run(6);
        Assert.True(canoeExtra.activeSelf);
        Assert.Equal(5, canoe.transform.position.x, 1);
        Near(Vector3.one * 2, canoe.transform.localScale);
        Assert.Equal(0.4f, millSource.volume, 2);
    }

    [Fact]
    public void Seasons_by_the_sun_freeze_the_water_and_the_lighthouse_fire_sets_day_and_night()
    {
        var sun = Scalable("Sun", 1);
        var water = Obj("Water");
        // UnfreezeWater is asserted only through the water object's layer, which moves from 10 to
        // 12 when the sun drops to size 0.
        Add<UnfreezeWater>(water, "sun", sun.gameObject);
        var moon = Scalable("Moon", 1);
        Add<TwoObjectInteraction>(moon.gameObject, "otherObject", sun.gameObject, "toDisableObject", Obj("Stars"));
        var pillar = Scalable("Pillar", 1);
        Add<PickUpObject>(pillar.gameObject);
        var winter = Hidden("Winter");
        var fall = Hidden("Fall");
        var summer = Hidden("Summer");
        var lights = new[] { Obj("DayLight"), Obj("NightLight"), Obj("DuskLight") };
        var fire = Scalable("PharosFire", 1);
        Add<PharosCampfire>(fire.gameObject, "moon", moon.gameObject, "sun", sun.gameObject, "dayLight", lights[0], "nightLight", lights[1], "duskLight", lights[2],
            "winterParticles", winter, "fallParticles", fall, "summerParticles", summer, "pillar", pillar.gameObject, "normal", new AudioClip("normal"), "winter", new AudioClip("winter"));
        // At sun size 1 the campfire component shows the fall particles and the dusk light.
        Host.Frame();
        Assert.True(fall.activeSelf);
        Assert.Equal(10, water.layer);
        Assert.True(lights[2].activeSelf);

        // Size 0 turns everything to winter. The manager's music clip becomes "winter" and the
        // pillar is locked.
        sun.SetCheckSize(0);
        Host.Frame();
        Assert.Equal(12, water.layer);
        Assert.True(winter.activeSelf);
        Assert.Equal("winter", manager.GetComponent<AudioSource>().clip.name);
        Locked(pillar);
        // A big fire switches to the night light within 0.4 s, moves the moon to y 12 and leaves
        // it scalable.
        fire.DoScaleBig();
        Host.Run(0.4f);
        Assert.True(lights[1].activeSelf);
        Assert.False(lights[2].activeSelf);
        // The ambient green channel is expected to be 134/255, about 0.525, to two decimals.
        Assert.Equal(134 / 255f, RenderSettings.ambientLight.g, 2);
        Assert.Equal(12, moon.transform.position.y, 2);
        Assert.False(moon.GetCantScale());
        // Sun size 2 brings summer, switches the music back to "normal" and unlocks the pillar.
        sun.SetCheckSize(2);
        Host.Frame();
        Assert.True(summer.activeSelf);
        Assert.Equal("normal", manager.GetComponent<AudioSource>().clip.name);
        Locked(pillar, false);
    }

    [Fact]
    public void A_big_campfire_lights_and_opens_its_tent_until_the_crate_is_taken()
    {
        var fire = Hidden("Fire");
        var camp = Scalable("Campfire", 1);
        Add<ActivateCampfire>(camp.gameObject, "fire", fire, "spawnSound", new AudioClip("spawn"));
        var tent = Scalable("Tent", 2);
        var openTent = Obj("OpenTent");
        var closedTent = Obj("ClosedTent");
        // ObjectChangeWithSize gets no forms here. The tent's open and closed states come from
        // TentOpen.
        Add<ObjectChangeWithSize>(tent.gameObject);
        var crate = Obj("Crate");
        var tentOpen = Add<TentOpen>(tent.gameObject, "campfire", camp.gameObject, "openTent", openTent, "closedTent", closedTent, "crate", crate);
        // Two frames let both components start before the first checks.
        Host.Frame(2);
        Assert.True(closedTent.activeSelf);
        Assert.False(openTent.activeSelf);
        camp.DoScaleBig();
        Host.Run(0.4f);
        Assert.True(fire.activeSelf);
        // Growing the campfire lights the fire within 0.4 s at scale 1.5.
        Near(Vector3.one * 1.5f, fire.transform.localScale);
        // Once the fire has been lit, shrinking the campfire opens the tent within two frames.
        camp.DoScaleSmall();
        Host.Frame(2);
        Assert.True(openTent.activeSelf);
        Assert.False(closedTent.activeSelf);
        // Changing the crate's layer marks it as taken. One frame later TentOpen reports no crate.
        crate.layer = 11;
        Host.Frame();
        Assert.True(tentOpen.GetNoCrate());
        // The spawn clip played only once across the whole sequence.
        Assert.Equal(new[] { "spawn" }, Played(camp));
    }

    [Fact]
    public void A_small_tree_dries_up_the_oasis_into_clouds()
    {
        var tree = Scalable("Tree", 1);
        var clouds = Hidden("Clouds");
        var oasis = Sound("Oasis");
        // The oasis starts at scale 3. The clouds it makes are later expected at 0.5.
        oasis.transform.localScale = new Vector3(3, 3, 3);
        Add<Oasis>(oasis, "tree", tree.gameObject, "clouds", clouds, "evaporationHigh", oasis.AddComponent<ParticleSystem>(), "sizzlingWater", new AudioClip("sizzle"));
        Host.Run(1);
        Assert.False(clouds.activeSelf);
        // Shrinking the tree shows the clouds and starts the evaporation particles within one
        // second.
        tree.DoScaleSmall();
        Host.Run(1);
        Assert.True(clouds.activeSelf);
        Assert.True(oasis.GetComponent<ParticleSystem>().isPlaying);
        Near(Vector3.one * 0.5f, clouds.transform.localScale);
        Host.Run(4);
        // Unity's bool conversion is false for a destroyed object, so this passes once the oasis
        // has been destroyed within the extra four seconds.
        Assert.False(oasis);
    }

    [Fact]
    public void A_warm_campfire_melts_the_avalanche_while_it_stays()
    {
        var camp = Scalable("Campfire", 1);
        var snow = Obj("Avalanche");
        // The campfire is passed both as campfire and as otherObj.
        Add<Avalanche>(snow, "campfire", camp.gameObject, "otherObj", camp.gameObject, "meltingSnow", snow.AddComponent<ParticleSystem>());
        Host.Frame();
        // Entering starts the melting particles at once, with no frame in between.
        snow.SendMessage("OnTriggerEnter", Col(camp.gameObject));
        Assert.True(snow.GetComponent<ParticleSystem>().isPlaying);
        // A single OnTriggerStay message is sent. The snow is then expected to keep shrinking
        // below 0.9 over 3.5 s.
        snow.SendMessage("OnTriggerStay", Col(camp.gameObject));
        Host.Run(3.5f);
        float half = snow.transform.localScale.x;
        Assert.True(half < 0.9f);
        // After leaving, the scale must hold at its last value and the particles must stop.
        snow.SendMessage("OnTriggerExit", Col(camp.gameObject));
        Host.Run(1);
        Assert.Equal(half, snow.transform.localScale.x, 3);
        Assert.False(snow.GetComponent<ParticleSystem>().isPlaying);
    }

    [Fact]
    public void The_big_hammer_breaks_the_ice_in_two_hits_and_the_big_magnet_pulls_the_ice_pick()
    {
        var hammer = Scalable("Hammer", 1);
        var pick = Scalable("IcePick", 1);
        // The ice pick starts kinematic, and after half a second it must not have moved toward
        // MagnetPoint.
        pick.GetComponent<Rigidbody>().isKinematic = true;
        var magnet = Scalable("Magnet", 2);
        var snowSource = Sound("Snow");
        Add<Northpole>(pick.gameObject, "magnet", magnet.gameObject, "magnetPoint", At("MagnetPoint", 0, 0, 10), "snow", snowSource.AddComponent<ParticleSystem>(),
            "source", snowSource.GetComponent<AudioSource>(), "pullFromSnow", new AudioClip("pull"), "forceFactor", 100f);
        var ice = Obj("IceBlock");
        var broken = Hidden("BrokenIce");
        var pillar = Obj("Pillar");
        pillar.AddComponent<Rigidbody>().isKinematic = true;
        // The same pillar object fills both the pillar and battery fields.
        Add<Hammer>(hammer.gameObject, "icepick", pick.gameObject, "iceblock", ice, "brokenIceblock", broken, "pillar", pillar, "battery", pillar,
            "iceParticles", hammer.gameObject.AddComponent<ParticleSystem>(), "metalCling", new AudioClip("cling"), "icebreak", new AudioClip("break"));
        Host.Run(0.5f);
        Assert.Equal(0, pick.transform.position.z);
        // The first hit comes at the hammer's normal size and only clings. The two hits after
        // growing each cling and then break, which gives cling, cling, break, cling, break.
        hammer.SendMessage("OnTriggerEnter", Col(pick.gameObject));
        hammer.DoScaleBig();
        Host.Frame();
        hammer.SendMessage("OnTriggerEnter", Col(pick.gameObject));
        hammer.SendMessage("OnTriggerEnter", Col(pick.gameObject));
        Assert.Equal(new[] { "cling", "cling", "break", "cling", "break" }, Played(hammer));
        Assert.True(broken.activeSelf);
        Assert.False(ice.activeSelf);
        // Breaking the ice swaps in the broken block and makes the pillar non-kinematic.
        Assert.False(pillar.GetComponent<Rigidbody>().isKinematic);
        Host.Run(1);
        // After a second the magnet has pulled the pick more than 1 along z toward MagnetPoint,
        // and the pull clip played once.
        Assert.True(pick.transform.position.z > 1);
        Assert.Equal(new[] { "pull" }, Played(snowSource));
    }

    [Fact]
    public void A_growing_ice_block_slides_the_penguin_to_the_fish_and_water_respawns_it()
    {
        var penguin = Obj("Penguin");
        var point = At("FishPoint", 0, 0, 6);
        var block = Scalable("IceBlock", 1);
        Add<IceBlock>(block.gameObject, "penguin", penguin, "point", point, "slideSound", new AudioClip("slide"));
        var hidden = Hidden("HiddenPillar");
        var fish = Sound("FishHeap");
        Add<FishHeap>(fish, "hiddenObject", hidden, "penguin", penguin, "eatingSound", new AudioClip("eat"), "resizeSize", 0.5f);
        var water = Sound("Water");
        // The water gets a BoxCollider so the test can watch it switch off and back on around the
        // respawn.
        water.AddComponent<BoxCollider>();
        Add<Penguin>(water, "startLocation", At("PenguinStart", -2, 0, 0), "penguin", penguin, "respawnSound", new AudioClip("respawn"));
        Host.Frame();
        // At the block's starting size a staying penguin triggers nothing, so no slide sound
        // plays.
        block.SendMessage("OnTriggerStay", Col(penguin));
        Assert.Empty(Played(block));
        block.DoScaleBig();
        Host.Frame();
        // Once the block is big, the staying penguin slides to FishPoint within 4.1 s and the
        // slide clip plays once.
        block.SendMessage("OnTriggerStay", Col(penguin));
        Host.Run(4.1f);
        Assert.Equal(new Vector3(0, 0, 6), penguin.transform.position);
        Assert.Equal(new[] { "slide" }, Played(block));
        // A non-penguin entering the fish heap is ignored. Only the penguin reveals the hidden
        // pillar at resizeSize 0.5.
        fish.SendMessage("OnTriggerEnter", Col(Obj("Seal")));
        fish.SendMessage("OnTriggerEnter", Col(penguin));
        Host.Run(0.6f);
        Assert.True(hidden.activeSelf);
        Near(Vector3.one * 0.5f, hidden.transform.localScale);

        water.SendMessage("OnTriggerEnter", Col(penguin));
        // The water's collider is disabled as soon as the penguin enters.
        Assert.False(water.GetComponent<Collider>().enabled);
        Host.Run(0.8f);
        // After 0.8 s the penguin is back at PenguinStart with scale (0.8, 0.6, 0.6), and the
        // collider is on again.
        Assert.Equal(new Vector3(-2, 0, 0), penguin.transform.position);
        Near(new Vector3(0.8f, 0.6f, 0.6f), penguin.transform.localScale);
        Assert.True(water.GetComponent<Collider>().enabled);
    }

    [Fact]
    public void Ship_creaks_on_its_animation_events()
    {
        var ship = Sound("Ship");
        Add<ShipCreak>(ship, "creak1", new AudioClip("creak1"), "creak2", new AudioClip("creak2"));
        Host.Frame();
        // The messages are sent in reverse order to show that each plays its own clip immediately
        // and in the order it was received.
        ship.SendMessage("Shipcreak2");
        ship.SendMessage("Shipcreak1");
        Assert.Equal(new[] { "creak2", "creak1" }, Played(ship));
    }

    [Fact]
    public void A_shrunk_bottle_pops_its_cork()
    {
        var bottle = Scalable("Bottle", 2);
        // The trailing name/value pairs start the cork with cantScale and isStaticObject set. The
        // cork is parented to the bottle and made kinematic.
        var cork = Scalable("Cork", 1, "Object", "cantScale", true, "isStaticObject", true);
        cork.transform.parent = bottle.transform;
        cork.GetComponent<Rigidbody>().isKinematic = true;
        var corkCol = Obj("CorkCol").AddComponent<BoxCollider>();
        corkCol.enabled = false;
        var particles = Hidden("Particles");
        Add<Bottle>(bottle.gameObject, "cork", cork.gameObject, "corkCollider", corkCol.gameObject, "objectParent", GameObject.Find("Objects"), "particles", particles,
            "poppingCork", new AudioClip("pop"));
        Host.Frame();
        Assert.False(particles.activeSelf);
        // Shrinking the bottle from size 2 to normal pops the cork within one frame. It moves
        // under the "Objects" parent, gets its collider enabled, is unlocked and flies upward, and
        // the particles show.
        bottle.DoScaleNormal();
        Host.Frame();
        Assert.Same(GameObject.Find("Objects").transform, cork.transform.parent);
        Assert.True(corkCol.enabled);
        Locked(cork, false);
        Assert.True(cork.GetComponent<Rigidbody>().velocity.y > 0);
        Assert.True(particles.activeSelf);
    }

    [Fact]
    public void A_big_holder_shows_its_item_until_the_item_is_taken()
    {
        var holder = Scalable("Holder", 1);
        var item = Scalable("Item", 1);
        Add<HoldingItem>(holder.gameObject, "item", item.gameObject, "size", 1.5f, "spawnSound", new AudioClip("spawn"));
        Host.Run(0.5f);
        // While the holder is at size 1 the item is kept tiny, at 0.1.
        Near(Vector3.one * 0.1f, item.transform.localScale);
        holder.DoScaleBig();
        Host.Run(0.4f);
        // Growing the holder brings the item up to its size of 1.5 within 0.4 s.
        Near(Vector3.one * 1.5f, item.transform.localScale);
        CameraAndGround();
        // Dragging the item away counts as taking it. Afterwards, returning the holder to normal
        // leaves the item at 1.5.
        Drag(item, Vector3.zero);
        holder.DoScaleNormal();
        Host.Run(0.5f);
        Near(Vector3.one * 1.5f, item.transform.localScale);
    }

    [Fact]
    public void Big_clouds_blow_the_sandstorm_away()
    {
        var clouds = Scalable("Clouds", 1);
        var dust = Hidden("Dust");
        var littleDust = Hidden("LittleDust");
        var storm = Obj("Sandstorm");
        Add<Sandstorm>(storm, "clouds", clouds.gameObject, "dust", dust, "littleDust", littleDust);
        Host.Frame();
        // At size 1 only the little dust shows.
        Assert.True(littleDust.activeSelf);
        clouds.DoScaleBig();
        // Big clouds switch to the full dust within a second, and within 30 more seconds the
        // sandstorm is destroyed.
        Host.Run(1);
        Assert.True(dust.activeSelf);
        Assert.False(littleDust.activeSelf);
        Host.Run(30);
        Assert.False(storm);
    }
}
