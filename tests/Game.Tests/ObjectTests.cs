/*
 * Exercises the object-handling scripts through a test host that steps frames and simulated time,
 * sends Unity messages by name, presses keys and records the clips each object plays. Each test
 * builds a small scene from the shared helpers and runs one frame before driving input. Input
 * arrives as hover and exit messages, scroll and drag calls, key presses and timed runs. The
 * asserts then read scale, size step, layers, parents, cursor, rigidbody state and the manager's
 * active or picked-up object. The tests cover sizing and its limits, locked and colliding objects,
 * the older world control, size-based interactions, dragging and the first pickup, parenting and
 * the kill zone, and world and camera rotation.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Select and resize, drag and drop, rotate the world and the cameras.</summary>
public class ObjectTests : GameTest
{
    /// <summary>
    /// Hovering makes an object the manager's active one, and a second hover does not take it over
    /// until the first object gets OnMouseExit. From step 1, one wheel step up gives step 2 at
    /// scale 2. Two steps down give step 0 at scale 0.5. Pressing G and then hovering returns to
    /// step 1, and the sound log shows that return as a fourth clip, grow.
    /// </summary>
    [Fact]
    public void Hover_claims_the_object_and_the_wheel_steps_its_size_with_a_tween_and_sound()
    {
        var manager = Manager();
        var box = Scalable("Box");
        var other = Scalable("Other");
        Host.Frame();

        box.SendMessage("OnMouseOver");
        Assert.Same(box.gameObject, manager.GetActiveObject());
        Assert.Equal("moving", Cursor.texture.name);
        other.SendMessage("OnMouseOver");
        // The box keeps the active slot, so the second hover claims nothing.
        Assert.Same(box.gameObject, manager.GetActiveObject());

        Scroll(box, 0.1f);
        // Half a second lets the scale tween finish before localScale is compared exactly.
        Host.Run(0.5f);
        Assert.Equal(2, box.GetSize());
        Assert.Equal(Vector3.one * 2, box.transform.localScale);
        Scroll(box, -0.1f);
        Scroll(box, -0.1f);
        Host.Run(0.5f);
        Assert.Equal(0, box.GetSize());
        Assert.Equal(Vector3.one * 0.5f, box.transform.localScale);
        // The reset to step 1 happens on the hover that follows the key press.
        Host.PressKey(KeyCode.G);
        box.SendMessage("OnMouseOver");
        Assert.Equal(1, box.GetSize());
        Assert.Equal(new[] { "grow", "shrink", "shrink", "grow" }, Played(box));

        // Exit releases the active slot and puts the default cursor texture back.
        box.SendMessage("OnMouseExit");
        Assert.Null(manager.GetActiveObject());
        Assert.Equal("cursor", Cursor.texture.name);
    }

    /// <summary>
    /// The box starts at step 2, the largest, so 45 frames of upward scrolling never change its
    /// size. The error clip is rate-limited, so only two entries land in the log. The count of two
    /// depends on how much time the host gives each of the 45 frames.
    /// </summary>
    [Fact]
    public void Past_the_largest_size_the_error_sound_plays_once_per_0_6_seconds()
    {
        Manager();
        var box = Scalable("Box", 2);
        Host.Frame();
        for (int i = 0; i < 45; i++)
        {
            Scroll(box, 0.1f);
            Host.Frame();
        }
        Assert.Equal(2, box.GetSize());
        Assert.Equal(new[] { "error", "error" }, Played(box));
    }

    /// <summary>
    /// With track-pad mode on, a second scroll in the same moment is ignored: two scrolls move step
    /// 0 only to 1. After 0.42 s the timer lets the next scroll reach 2. In wheel mode two quick
    /// scrolls down go straight from 2 to 0.
    /// </summary>
    [Fact]
    public void Slow_scroll_mode_waits_for_the_scale_timer_and_the_wheel_mode_does_not()
    {
        var manager = Manager();
        var box = Scalable("Box", 0);
        Host.Frame();
        manager.SetTrackPadMode(true, 1);
        Scroll(box, 0.1f);
        Scroll(box, 0.1f);
        // The second scroll was swallowed because the scale timer had not yet run out.
        Assert.Equal(1, box.GetSize());
        Host.Run(0.42f);
        Scroll(box, 0.1f);
        Assert.Equal(2, box.GetSize());

        manager.SetTrackPadMode(false, 0);
        Scroll(box, -0.1f);
        Scroll(box, -0.1f);
        Assert.Equal(0, box.GetSize());
    }

    /// <summary>
    /// An object with cantScale keeps step 1 under scrolling. A box that touches another object
    /// while growing from 0 to 1 falls back to 0 at scale 0.5.
    /// </summary>
    [Fact]
    public void A_locked_object_does_not_scale_and_one_that_touches_another_while_growing_turns_small()
    {
        Manager();
        var locked = Scalable("Locked", 1, "Object", "cantScale", true);
        var box = Scalable("Box", 0);
        var other = Scalable("Other");
        Host.Frame();
        Scroll(locked, 0.1f);
        Assert.Equal(1, locked.GetSize());
        // The locked object still holds the active slot from the scroll, so exit releases it
        // before the box is scrolled.
        locked.SendMessage("OnMouseExit");

        Scroll(box, 0.1f);
        Host.Frame();
        // The trigger arrives one frame into the grow tween, and the assert after 0.5 s shows the
        // size undone.
        box.SendMessage("OnTriggerEnter", other.GetComponent<Collider>());
        Host.Run(0.5f);
        Assert.Equal(0, box.GetSize());
        Assert.Equal(Vector3.one * 0.5f, box.transform.localScale);
    }

    /// <summary>
    /// WorldControlls starts at the middle size and maps its three sizes to 0.5, 1 and 2. Down
    /// gives 0.5, up gives 1, up twice ends at 2, and down returns to 1.
    /// </summary>
    [Fact]
    public void The_older_world_control_steps_between_the_three_sizes()
    {
        var manager = Manager();
        var go = Obj("World");
        go.AddComponent<AudioSource>();
        var world = Add<WorldControlls>(go, "size", 1, "objectSmallSize", 0.5f, "objectNormalSize", 1f, "objectBigSize", 2f);
        Host.Frame();
        Scroll(world, -0.1f);
        Host.Run(0.5f);
        Assert.Equal(Vector3.one * 0.5f, go.transform.localScale);
        Scroll(world, 0.1f);
        Host.Run(0.5f);
        Assert.Equal(Vector3.one, go.transform.localScale);
        // Two upward steps before any tween time still end at the big scale of 2, and the next
        // step down lands on 1, not 0.5.
        Scroll(world, 0.1f);
        Scroll(world, 0.1f);
        Host.Run(0.5f);
        Assert.Equal(Vector3.one * 2, go.transform.localScale);
        Scroll(world, -0.1f);
        Host.Run(0.5f);
        Assert.Equal(Vector3.one, go.transform.localScale);
        // The world object takes the active slot like a scalable, and exit clears it.
        go.SendMessage("OnMouseExit");
        Assert.Null(manager.GetActiveObject());
    }

    /// <summary>
    /// SIngleObjectInteraction hides its target once its own object reaches size 2 and turns off
    /// that object's collider. TwoObjectInteraction needs the moon at 1 and the sun at 2. While
    /// SetCantInteract(true) is in force, meeting both sizes hides nothing.
    /// </summary>
    [Fact]
    public void Interactions_hide_their_object_at_the_needed_sizes()
    {
        Manager();
        var single = Scalable("Single");
        var hiddenBySingle = Obj("HiddenBySingle");
        Add<SIngleObjectInteraction>(single.gameObject, "neededSize", 2f, "toDisableObject", hiddenBySingle);
        var moon = Scalable("Moon", 0);
        var sun = Scalable("Sun", 2);
        var hiddenByPair = Obj("HiddenByPair");
        var pair = Add<TwoObjectInteraction>(moon.gameObject, "neededSize", 1f, "otherObject", sun.gameObject, "otherNeededSize", 2f, "toDisableObject", hiddenByPair);
        Host.Frame();

        // Single starts at step 1, so one step up reaches the needed size 2.
        Scroll(single, 0.1f);
        Host.Frame();
        Assert.False(hiddenBySingle.activeSelf);
        Assert.False(single.GetComponent<Collider>().enabled);

        Assert.True(hiddenByPair.activeSelf);
        pair.SetCantInteract(true);
        // DoScaleNormal takes the moon from 0 to 1; the sun already sits at 2, so both conditions
        // hold while the pair is blocked.
        moon.DoScaleNormal();
        Host.Frame();
        Assert.True(hiddenByPair.activeSelf);
        // With no further size change, one frame after unblocking is enough for the pair to act,
        // so the sizes are checked each frame.
        pair.SetCantInteract(false);
        Host.Frame();
        Assert.False(hiddenByPair.activeSelf);
        Assert.False(moon.GetComponent<Collider>().enabled);
    }

    /// <summary>
    /// hitLayers 1 lets the drag ray hit the ground from CameraAndGround. keepLayerObject and
    /// keepLayer 5 exempt the Kept child from the layer changes. While held, the object floats 2
    /// above the ground point, its children move to layer 11, its rigidbody turns kinematic, the
    /// target circle follows it and the cursor hides. Release sets layer 12, gives Kept layer 5,
    /// restores physics, hides the circle, clears the manager and logs pickUp then putDown.
    /// </summary>
    [Fact]
    public void Dragging_carries_the_object_over_the_ground_and_release_puts_it_down()
    {
        var manager = Manager();
        CameraAndGround();
        var box = Scalable("Box", 1, "Object", "hitLayers", (LayerMask)1);
        var child = Obj("Part", "Untagged", box.gameObject);
        var kept = Obj("Kept", "Untagged", box.gameObject);
        Host.Set(box, "keepLayerObject", kept);
        Host.Set(box, "keepLayer", 5);
        Host.Frame();

        Drag(box, new Vector3(3, 0, 5));
        Drag(box, new Vector3(3, 0, 5));
        // The ground point is (3, 0, 5); the expected y of 2 is the carry height above it.
        Near(new Vector3(3, 2, 5), box.transform.position);
        Assert.Equal(11, child.layer);
        Assert.True(manager.HasPickedUp());
        Assert.True(box.GetComponent<Rigidbody>().isKinematic);
        var circle = GameObject.FindGameObjectWithTag("TargetCirkle");
        Assert.True(circle.GetComponent<Renderer>().enabled);
        Assert.Equal(3, circle.transform.position.x, 3);
        Assert.False(Cursor.visible);

        box.SendMessage("OnMouseUp");
        Assert.Equal(12, box.gameObject.layer);
        Assert.Equal(12, child.layer);
        // The kept child gets keepLayer 5 rather than the 12 given to the rest.
        Assert.Equal(5, kept.layer);
        Assert.False(box.GetComponent<Rigidbody>().isKinematic);
        Assert.False(circle.GetComponent<Renderer>().enabled);
        Assert.False(manager.HasPickedUp());
        Assert.Null(manager.GetActiveObject());
        Assert.Equal(new[] { "pickUp", "putDown" }, Played(box));
    }

    /// <summary>
    /// isStaticObject blocks dragging: the box stays at the origin and the manager never reports a
    /// pickup.
    /// </summary>
    [Fact]
    public void A_static_object_is_not_dragged()
    {
        var manager = Manager();
        CameraAndGround();
        var box = Scalable("Box", 1, "Object", "hitLayers", (LayerMask)1, "isStaticObject", true);
        Host.Frame();
        Drag(box, new Vector3(3, 0, 5));
        Assert.Equal(Vector3.zero, box.transform.position);
        Assert.False(manager.HasPickedUp());
    }

    /// <summary>
    /// Picking the chest up for the first time runs every pickup hook on it. PickUpObject sets step
    /// 2 but scale 1.5 from its own size field and clears cantScale. ActivateOnPickup shows the lid
    /// at scale 3. CloseChest swaps the other chest's forms and plays close on it. The statue is
    /// held at the holder by KeepObjectInside until it is dragged, and the drag turns on its
    /// collider object.
    /// </summary>
    [Fact]
    public void The_first_pickup_sets_up_the_object_and_frees_what_waited_for_it()
    {
        Manager();
        CameraAndGround();
        var chest = Scalable("Chest", 1, "Object", "hitLayers", (LayerMask)1, "insideObject", true, "cantScale", true);
        var pickUp = Add<PickUpObject>(chest.gameObject, "size", 1.5f, "checkSize", 2);
        var lid = Obj("Lid");
        lid.SetActive(false);
        Add<ActivateOnPickup>(chest.gameObject, "activateObject", lid, "size", 3f);
        var otherChest = Scalable("OtherChest", 2).gameObject;
        Add<ObjectChangeWithSize>(otherChest);
        var newForm = Obj("NewForm");
        newForm.SetActive(false);
        var oldForm = Obj("OldForm");
        Add<CloseChest>(chest.gameObject, "otherChest", otherChest, "newForm", newForm, "oldForm", oldForm, "closeChest", new AudioClip("close"));
        var statue = Scalable("Statue", 1, "Object", "hitLayers", (LayerMask)1);
        var point = Obj("Point");
        point.transform.position = new Vector3(-4, 0, 0);
        var statueCol = Obj("StatueCol");
        statueCol.SetActive(false);
        Add<Movestatue>(statue.gameObject, "point", point, "col", statueCol);
        var holder = Obj("Holder");
        holder.transform.position = new Vector3(8, 1, 8);
        Add<KeepObjectInside>(holder, "parentPosition", holder.transform, "objectInside", statue.gameObject);
        Host.Frame();
        // One frame is enough for KeepObjectInside to pull the statue onto the holder at (8, 1,
        // 8).
        Assert.Equal(new Vector3(8, 1, 8), statue.transform.position);

        Drag(chest, new Vector3(1, 0, 1));
        Host.Run(0.5f);
        Assert.True(pickUp.GetActivated());
        Assert.Equal(2, chest.GetSize());
        // The scale is 1.5 although the step is 2, because PickUpObject's size field sets the
        // scale, not the step.
        Assert.Equal(Vector3.one * 1.5f, chest.transform.localScale);
        Assert.False(chest.GetCantScale());
        Assert.True(lid.activeSelf);
        Assert.Equal(Vector3.one * 3, lid.transform.localScale);
        Assert.False(oldForm.activeSelf);
        Assert.True(newForm.activeSelf);
        Assert.Equal(new[] { "close" }, Played(otherChest));

        // Releasing the chest frees the manager so the statue can be picked up next.
        chest.SendMessage("OnMouseUp");
        Drag(statue, new Vector3(5, 0, -5));
        Host.Frame();
        Near(new Vector3(5, 2, -5), statue.transform.position);
        Assert.True(statueCol.activeSelf);
    }

    /// <summary>
    /// ParentFix moves an object under the object named Objects. SetParentAtStart moves one under
    /// the object tagged ParentArea1. ObjectReturn sends an object that enters the kill zone on
    /// layer 12 back to the return point and leaves one on layer 11 where it is.
    /// </summary>
    [Fact]
    public void Parents_are_set_at_start_and_dropped_objects_return_from_the_kill_zone()
    {
        Manager();
        // The assert on its transform relies on Manager() leaving an object named Objects in the
        // scene.
        var objects = GameObject.Find("Objects");
        var area = Obj("Area", "ParentArea1");
        var loose = Obj("Loose");
        Add<ParentFix>(loose);
        var island = Obj("Island");
        Add<SetParentAtStart>(island);
        var returnPoint = Obj("ReturnPoint");
        returnPoint.transform.position = new Vector3(0, 5, 0);
        var zone = Obj("KillZone");
        Add<ObjectReturn>(zone, "returnPoint", returnPoint);
        var dropped = Scalable("Dropped");
        // Layer 12 is the dropped layer and 11 the carried layer, matching the values the drag
        // test sees.
        dropped.gameObject.layer = 12;
        dropped.transform.position = new Vector3(0, -50, 0);
        var carried = Scalable("Carried");
        carried.gameObject.layer = 11;
        carried.transform.position = new Vector3(0, -50, 0);
        Host.Frame();

        Assert.Same(objects.transform, loose.transform.parent);
        Assert.Same(area.transform, island.transform.parent);
        zone.SendMessage("OnTriggerEnter", dropped.GetComponent<Collider>());
        zone.SendMessage("OnTriggerEnter", carried.GetComponent<Collider>());
        Assert.Equal(new Vector3(0, 5, 0), dropped.transform.position);
        Assert.Equal(new Vector3(0, -50, 0), carried.transform.position);
    }

    /// <summary>
    /// With reveal set to true, hover shows the hidden object and exit hides it again; this
    /// component needs no manager.
    /// </summary>
    [Fact]
    public void Hovering_reveals_or_hides_an_object()
    {
        var revealed = Obj("Revealed");
        revealed.SetActive(false);
        var revealer = Add<RevealOnMouseOver>(Obj("Revealer"), "revealObject", revealed, "reveal", true);
        Host.Frame();
        revealer.SendMessage("OnMouseOver");
        Assert.True(revealed.activeSelf);
        revealer.SendMessage("OnMouseExit");
        Assert.False(revealed.activeSelf);
    }

    /// <summary>
    /// rotateWorld turns the world on y while the right button is held or arrow keys are down, and
    /// stops while the in-game menu is open. CameraLookAt turns its camera toward the player.
    /// LookAtCamera turns the sign toward the camera tagged MainCamera.
    /// </summary>
    [Fact]
    public void Right_drag_and_arrow_keys_turn_the_world_unless_the_menu_is_open_and_cameras_face_their_targets()
    {
        Manager();
        var canvas = Canvas();
        var world = Obj("World");
        world.AddComponent<rotateWorld>();
        var player = Obj("Player");
        player.transform.position = new Vector3(0, 0, 10);
        var follow = Obj("FollowCamera");
        Add<CameraLookAt>(follow, "camera", follow.transform, "player", player.transform);
        var mainCamera = Obj("Main Camera", "MainCamera");
        mainCamera.transform.position = new Vector3(10, 0, 0);
        var sign = Obj("Sign");
        sign.AddComponent<LookAtCamera>();
        Host.Frame();
        // The follow camera is at the origin and the player at (0, 0, 10), so its forward is (0,
        // 0, 1). The sign faces the main camera at (10, 0, 0), so its forward is right.
        Assert.Equal(player.transform.position.normalized, follow.transform.forward);
        Assert.Equal(Vector3.right, sign.transform.forward);

        Host.SetMouseButton(1, true);
        Host.SetAxis("Mouse X", 1);
        Host.Frame();
        // One frame with Mouse X at 1 gives 200 times Deg2Rad, about 3.49 degrees, checked to
        // three places.
        Assert.Equal(200 * Mathf.Deg2Rad, world.transform.eulerAngles.y, 3);

        Host.PressKey(KeyCode.Escape);
        Host.Frame();
        Assert.True(canvas.InGameMenuIsActive());
        // The button is still held, yet five frames with the menu open leave the angle where it
        // was.
        float before = world.transform.eulerAngles.y;
        Host.Frame(5);
        Assert.Equal(before, world.transform.eulerAngles.y, 3);

        Host.SetMouseButton(1, false);
        Host.PressKey(KeyCode.LeftArrow);
        // Fifty-one frames of LeftArrow add 20 degrees at one decimal place; the sum stays well
        // under 360, so eulerAngles does not wrap.
        Host.Frame(51);
        Assert.Equal(before + 20, world.transform.eulerAngles.y, 1);
    }
}
