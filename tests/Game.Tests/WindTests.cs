/*
 * Checks the wind, power and light behaviours in the same way: the GameTest helpers build the
 * objects, Add wires the fields by name and Host moves time forward. The tests then assert active
 * flags, volumes, rotations, positions and recorded clips. Objs and Shown shorten checks on
 * several objects at once. Several tests chain components: CityPower, LightPower and RedLightPower
 * are each given the WindmillBlades object, and their states follow the blades' power level as the
 * clouds and blades change size.
 */
using UnityEngine;
using Xunit;

/// <summary>Wind, power and lights.</summary>
public class WindTests : GameTest
{
    /// <summary>
    /// Used by the balloon test to set the active object and check that it is cleared.
    /// </summary>
    readonly GameManagerWorld manager;

    public WindTests()
    {
        manager = Manager();
    }

    /// <summary>
    /// ConvertAll keeps the order, so element i is the object named names[i].
    /// </summary>
    static GameObject[] Objs(params string[] names) => System.Array.ConvertAll(names, n => Obj(n));

    /// <summary>
    /// The check follows position: expected[i] is compared with objects[i]. Both arrays must have
    /// the same length.
    /// </summary>
    static void Shown(bool[] expected, params GameObject[] objects) =>
        Assert.Equal(expected, System.Array.ConvertAll(objects, o => o.activeSelf));

    [Fact]
    public void Objects_show_for_the_size_and_forms_change_and_lock_on_big()
    {
        var sized = Scalable("Sized", 1);
        var small = Obj("Small");
        var medium = Obj("Medium");
        var big = Obj("Big");
        Add<ObjectActiveOnSize>(sized.gameObject, "smallObjects", new[] { small }, "mediumObjects", new[] { medium }, "bigObjects", new[] { big });
        var changing = Scalable("Changing", 0);
        var forms = Objs("Form1", "Form2", "Form3");
        Add<ObjectChangeWithSize>(changing.gameObject, "form1", forms[0], "form2", forms[1], "form3", forms[2], "lockOnBig", true, "stopChanging", true);
        Host.Frame();
        // Size 1 shows only the medium object. The changing object at size 0 shows only Form1.
        Shown(new[] { false, true, false }, small, medium, big);
        Shown(new[] { true, false, false }, forms);

        sized.DoScaleBig();
        changing.DoScaleBig();
        Host.Frame();
        Shown(new[] { false, false, true }, small, medium, big);
        Shown(new[] { false, false, true }, forms);
        // With lockOnBig set, the big size locks the changing object.
        Locked(changing);
        // With stopChanging set, shrinking afterwards leaves Form3 showing.
        changing.DoScaleSmall();
        Host.Frame();
        Shown(new[] { false, false, true }, forms);
    }

    [Fact]
    public void Cloud_size_sets_the_wind_and_its_volume()
    {
        var cloudsSound = Sound("CloudsSound");
        var clouds = Scalable("Clouds", 0);
        var winds = Objs("Low", "Medium", "Strong", "Low2", "Medium2", "Strong2");
        Add<Clouds>(clouds.gameObject, "lowWind", winds[0], "mediumWind", winds[1], "strongWind", winds[2], "lowWind2", winds[3], "mediumWind2", winds[4],
            "strongWind2", winds[5], "clouds", cloudsSound);
        var cityCloud = Scalable("CityCloud", 2);
        var cityWinds = Objs("CityLow", "CityMedium", "CityStrong");
        Add<CityClouds>(cityCloud.gameObject, "lowWind", cityWinds[0], "mediumWind", cityWinds[1], "strongWind", cityWinds[2], "cloud", cityCloud.gameObject);
        Host.Frame();
        // Clouds at size 0 set the sound to 0.2 and show the low wind in both sets. The city cloud
        // at size 2 plays at volume 1 with its strong wind.
        Assert.Equal(0.2f, cloudsSound.GetComponent<AudioSource>().volume);
        Shown(new[] { true, false, false, true, false, false }, winds);
        Assert.Equal(1, cityCloud.GetComponent<AudioSource>().volume);
        Shown(new[] { false, false, true }, cityWinds);

        // The sizes are swapped. Big clouds give volume 1 and both strong winds, and the small
        // city cloud gives volume 0 and its low wind.
        clouds.DoScaleBig();
        cityCloud.DoScaleSmall();
        Host.Frame();
        Assert.Equal(1, cloudsSound.GetComponent<AudioSource>().volume);
        Shown(new[] { false, false, true, false, false, true }, winds);
        Assert.Equal(0, cityCloud.GetComponent<AudioSource>().volume);
        Shown(new[] { true, false, false }, cityWinds);
    }

    [Fact]
    public void A_big_cloud_blows_the_wind_its_way_and_turns_the_windmill()
    {
        var front = Scalable("FrontCloud", 1);
        var right = Scalable("RightCloud", 1);
        var windSound = Sound("Winds");
        var winds = Objs("FrontWind", "RightWind", "NoWind");
        Add<Winds>(windSound, "frontWind", winds[0], "rightWind", winds[1], "noWind", winds[2], "frontCloud", front.gameObject, "rightCloud", right.gameObject);
        var mill = Obj("Windmill");
        var blades = Obj("Blades");
        Add<Windmill>(mill, "frontCloud", front.gameObject, "rightCloud", right.gameObject, "blades", blades, "bladesRotAmountWind", 90f, "bladesRotAmountIdle", 10f,
            "rotValueFront", 45f, "rotValueRight", -45f);
        // With both clouds at size 1 only NoWind shows, and one idle second turns the blades to 10
        // degrees.
        Host.Run(1);
        Shown(new[] { false, false, true }, winds);
        Assert.Equal(10, blades.transform.localEulerAngles.y, 1);

        front.DoScaleBig();
        Host.Run(6);
        Shown(new[] { true, false, false }, winds);
        Assert.Equal(0.7f, windSound.GetComponent<AudioSource>().volume, 2);
        // The up vectors are compared instead of Euler angles, because one rotation can be written
        // as different angle triples.
        Near(Quaternion.Euler(-90, 0, 45) * Vector3.up, mill.transform.localRotation * Vector3.up, 0.1f);
        // One idle second gives 10 degrees and six windy seconds at 90 per second add 540, for 550
        // in total. localEulerAngles wraps that into 0-360, which gives 190.
        Assert.Equal(10 + 90 * 6 - 360, blades.transform.localEulerAngles.y, 0);
    }

    [Fact]
    public void Farm_windmill_blades_turn_faster_with_bigger_clouds()
    {
        var clouds = Scalable("Clouds", 0);
        var blades = Obj("Blades");
        Add<FarmWindmill>(Obj("FarmWindmill"), "clouds", clouds.gameObject, "blades", blades, "bladesRotAmountWind_Low", 10f, "bladesRotAmountWind_High", 100f);
        Host.Run(1);
        // At cloud size 0 the blades turn -10 degrees per second, so one second wraps to 350.
        Assert.Equal(350, blades.transform.localEulerAngles.y, 1);
        clouds.SetCheckSize(2);
        Host.Run(1);
        // At size 2 the rate is -100 per second, so one more second goes from 350 to 250.
        Assert.Equal(250, blades.transform.localEulerAngles.y, 1);
    }

    [Fact]
    public void The_windmill_in_a_strong_wind_powers_the_city_and_its_lights()
    {
        var clouds = Scalable("Clouds", 1);
        var windmill = Obj("WindmillModel");
        var animator = windmill.AddComponent<Animator>();
        var blades = Scalable("Blades", 1);
        var stopLight = Hidden("StopLight");
        var light1 = Hidden("Light1");
        var light2 = Hidden("Light2");
        var power = Add<WindmillBlades>(blades.gameObject, "windmill", windmill, "clouds", clouds.gameObject, "stopLight", stopLight, "light1", light1, "light2", light2,
            "spawnSound", new AudioClip("spawn"));
        var charges = Objs("Charge1", "Charge2", "Charge3");
        Add<CityPower>(Obj("City"), "windMill", blades.gameObject, "charge1", charges[0], "charge2", charges[1], "charge3", charges[2]);
        var lamp = Objs("Off", "Flickering", "On");
        Add<LightPower>(Obj("StreetLight"), "windmill", blades.gameObject, "off", lamp[0], "flickering", lamp[1], "on", lamp[2]);
        var redLight = Scalable("RedLight", 1);
        Add<ObjectChangeWithSize>(redLight.gameObject);
        var redForms = Objs("On1", "On2", "On3", "Flicker1", "Flicker2", "Flicker3", "Off1", "Off2", "Off3");
        Add<RedLightPower>(Obj("RedPower"), "LightObject", redLight.gameObject, "windmill", blades.gameObject, "onForm1", redForms[0], "onForm2", redForms[1],
            "onForm3", redForms[2], "flickerForm1", redForms[3], "flickerForm2", redForms[4], "flickerForm3", redForms[5], "offForm1", redForms[6],
            "offForm2", redForms[7], "offForm3", redForms[8]);
        // Two frames let every component in the chain settle before the power-level checks.
        Host.Frame(2);
        Assert.Equal(0, power.GetPowerLvl());
        Shown(new[] { false, false, false }, charges);
        Shown(new[] { true, false, false }, lamp);
        // The red light stays at size 1 throughout. The checks follow the middle form of each set:
        // Off2, then Flicker2, then On2.
        Assert.True(redForms[7].activeSelf);

        // Big clouds start the windmill animation at speed 1.5 and raise the power level to 2.
        // This shows the first two charges, makes the lamp flicker and scales the stop light to 3.
        clouds.DoScaleBig();
        Host.Run(0.4f);
        Assert.True(animator.GetBool("Active"));
        Assert.Equal(1.5f, animator.speed);
        Assert.Equal(2, power.GetPowerLvl());
        Near(Vector3.one * 3, stopLight.transform.localScale);
        Assert.True(light2.activeSelf);
        Shown(new[] { true, true, false }, charges);
        Shown(new[] { false, true, false }, lamp);
        Assert.True(redForms[4].activeSelf);
        Assert.False(redForms[7].activeSelf);
        // Growing the blades as well fills all three charges and turns the lamp fully on. The
        // spawn clip has played once in total.
        blades.DoScaleBig();
        Host.Frame(2);
        Shown(new[] { true, true, true }, charges);
        Shown(new[] { false, false, true }, lamp);
        Assert.True(redForms[1].activeSelf);
        Assert.Equal(new[] { "spawn" }, Played(blades));
    }

    [Fact]
    public void Lamp_range_and_magnet_hum_follow_their_sizes()
    {
        var lamp = Scalable("Lamp", 0);
        var lightObject = Obj("MineLight");
        var light = lightObject.AddComponent<Light>();
        Add<MineLamp>(lightObject, "lamp", lamp.gameObject, "small", 2f, "med", 5f, "big", 9f);
        var magnet = Scalable("Magnet", 2);
        var hum = Sound("Hum").GetComponent<AudioSource>();
        // The hum starts at zero, so the rise to 0.9 must come from MagnetSound.
        hum.volume = 0;
        Add<MagnetSound>(Obj("MagnetSound"), "magnet", magnet.gameObject, "source", hum);
        Host.Frame(2);
        Assert.Equal(2, light.range);
        lamp.DoScaleBig();
        Host.Run(1.1f);
        // The lamp's range follows its size: 2 at size 0 and 9 after growing big. The med value,
        // 5, is not checked.
        Assert.Equal(9, light.range);
        Assert.Equal(0.9f, hum.volume, 1);
        // Shrinking the magnet fades the hum back to 0 within 1.5 s.
        magnet.DoScaleSmall();
        Host.Run(1.5f);
        Assert.Equal(0, hum.volume, 1);
    }

    [Fact]
    public void A_big_cloud_raises_the_tornado_which_pulls_small_objects_and_shakes_big_ones()
    {
        var cloud = Scalable("Cloud", 1);
        var point = Obj("TornadoPoint");
        point.transform.position = new Vector3(0, 0, 10);
        var tornado = Sound("Tornado");
        var dust = Hidden("Dust");
        var rock = Obj("TortoiseRock");
        Add<Tornado>(tornado, "cloud", cloud.gameObject, "tornadoPoint", point, "dust1", dust, "dust2", Hidden("Dust2"), "tortoiseRock", rock, "rotAmount", 90f);
        var crate = Scalable("Crate", 0, "Object", "isStaticObject", true);
        crate.GetComponent<Rigidbody>().isKinematic = true;
        // The crate is set up with size 0 and requiredSize 0, the house with size 2 and
        // requiredSize 1. Only the crate is expected to move.
        Add<TornadoPull>(crate.gameObject, "cloud", cloud.gameObject, "tornadoPoint", point, "requiredSize", 0, "forceFactor", 50f);
        var house = Scalable("House", 2);
        Add<TornadoPull>(house.gameObject, "cloud", cloud.gameObject, "tornadoPoint", point, "requiredSize", 1);
        Host.Run(2);
        // While the cloud is at size 1 the tornado stays almost invisible, the dust is hidden and
        // the crate is not pushed.
        Assert.True(tornado.transform.localScale.x < 0.01f);
        Assert.False(dust.activeSelf);
        Assert.Equal(Vector3.zero, crate.GetComponent<Rigidbody>().velocity);

        cloud.DoScaleBig();
        Host.Run(1);
        // Growing the cloud makes the crate non-kinematic, and within a second it has been pulled
        // more than 2 along z toward TornadoPoint.
        Assert.False(crate.GetComponent<Rigidbody>().isKinematic);
        Assert.True(crate.transform.position.z > 2);
        Assert.Equal(0, house.transform.position.z);
        Host.Run(5);
        // After five more seconds the tornado and the tortoise rock have both grown to about 2,
        // and the dust shows.
        Near(Vector3.one * 2, tornado.transform.localScale, 0.1f);
        Near(Vector3.one * 2, rock.transform.localScale, 0.1f);
        Assert.True(dust.activeSelf);
    }

    [Fact]
    public void The_hot_air_balloon_drifts_while_the_clouds_are_big()
    {
        var clouds = Scalable("Clouds", 2);
        var point = Obj("BalloonPoint");
        point.transform.position = new Vector3(6, 0, 0);
        var balloon = Obj("Balloon");
        Add<HotAirBalloon>(balloon, "clouds", clouds.gameObject, "balloonPoint", point.transform);
        Host.Run(1);
        // Big clouds move the balloon more than 0.5 along x toward BalloonPoint in one second.
        float moved = balloon.transform.position.x;
        Assert.True(moved > 0.5f);
        clouds.DoScaleNormal();
        Host.Run(1);
        // At normal size the balloon holds its position to one decimal.
        Assert.Equal(moved, balloon.transform.position.x, 1);
    }

    [Fact]
    public void The_small_car_drives_when_cloud_and_windmill_are_big_and_stops_when_the_wind_drops_or_it_grows()
    {
        var self = Scalable("CarKey", 0);
        var car = Obj("Car");
        var cloud = Scalable("Cloud", 2);
        var windmill = Scalable("Windmill", 1);
        Add<CarDrive>(self.gameObject, "car", car, "cloud", cloud.gameObject, "windmill", windmill.gameObject, "tweenAmount", 20f, "tweenDuration", 10f, "horn", new AudioClip("horn"));
        Host.Run(0.5f);
        // With the windmill at size 1 the car does not move, even though the cloud is big and the
        // key is small.
        Assert.Equal(0, car.transform.position.x);
        windmill.DoScaleBig();
        Host.Run(1);
        float driven = car.transform.position.x;
        Assert.True(driven > 1);
        // Dropping the windmill to normal stops the car where it is.
        windmill.DoScaleNormal();
        Host.Run(1);
        Assert.Equal(driven, car.transform.position.x, 0);
        windmill.DoScaleBig();
        Host.Run(1);
        driven = car.transform.position.x;
        // Growing the key to normal also stops the car, even with a big cloud and a big windmill.
        self.DoScaleNormal();
        Host.Run(1);
        Assert.Equal(driven, car.transform.position.x, 0);
        // The horn plays twice, once for each of the two times the car started driving.
        Assert.Equal(new[] { "horn", "horn" }, Played(self));
    }

    [Fact]
    public void Coins_by_size_buy_loot_from_the_powered_vending_machine_and_the_soda_frees_the_tortoise()
    {
        var windmill = Scalable("Windmill", 2);
        // Builds a loot prefab with a Rigidbody and a PushOutLoot of the given size. The object is
        // registered with Host.Prefab so the machine can instantiate copies of it.
        GameObject Prefab(string name, float size = 1)
        {
            var go = Obj(name);
            go.AddComponent<Rigidbody>();
            Add<PushOutLoot>(go, "size", size, "yPush", 100f);
            return Host.Prefab(go);
        }
        var machine = Sound("VendingMachine");
        var sign = Obj("Sign");
        sign.AddComponent<SpriteRenderer>();
        var lootPoint = Obj("LootPoint");
        lootPoint.transform.position = new Vector3(0, 0, 5);
        Add<VendingMachine>(machine, "pillar", Prefab("Pillar", 0.3f), "bepsiCan", Prefab("Bepsi"), "coin", Prefab("NewCoin"), "coinSpawnPoint", Obj("CoinPoint"),
            "lootSpawnPoint", lootPoint, "windmill", windmill.gameObject, "sprite", sign, "empty", new Sprite("empty"), "coinHitSound", new AudioClip("hit"));
        var tortoise = Hidden("TortoiseSoda");
        tortoise.AddComponent<Rigidbody>();
        var soda = Add<SodaTortoise>(Obj("SodaTrigger"), "tortoiseSoda", tortoise);
        Host.Frame();

        var coin = Scalable("CoinBag", 1);
        // A size 1 coin buys the pillar. Within 0.4 s the coin object is destroyed and the pillar
        // appears at LootPoint's z of 5.
        machine.SendMessage("OnTriggerEnter", Part(coin, "Coin"));
        Host.Run(0.4f);
        Assert.False(coin);
        var pillar = GameObject.Find("Pillar(Clone)");
        Assert.Equal(5, pillar.transform.position.z, 3);
        // The pillar copy is pushed upward and scaled to its PushOutLoot size of 0.3. A new coin
        // is spawned and the sign shows the empty sprite.
        Assert.True(pillar.GetComponent<Rigidbody>().velocity.y > 0);
        Near(Vector3.one * 0.3f, pillar.transform.localScale);
        Assert.NotNull(GameObject.Find("NewCoin(Clone)"));
        Assert.Equal("empty", sign.GetComponent<SpriteRenderer>().sprite.name);

        var bigCoin = Scalable("BigCoin", 2);
        // A size 2 coin buys the soda can instead.
        machine.SendMessage("OnTriggerEnter", Part(bigCoin, "Coin"));
        Host.Frame();
        var can = GameObject.Find("Bepsi(Clone)");
        // Unity names instances with a "(Clone)" suffix, so the can is renamed to plain "Bepsi"
        // before its collider enters the soda trigger.
        can.name = "Bepsi";
        soda.SendMessage("OnTriggerEnter", can.AddComponent<BoxCollider>());
        Host.Run(0.6f);
        // Within 0.6 s the tortoise appears at scale 3 and is pushed forward along z.
        Assert.True(tortoise.activeSelf);
        Near(Vector3.one * 3, tortoise.transform.localScale);
        Assert.True(tortoise.GetComponent<Rigidbody>().velocity.z > 0);
    }

    [Fact]
    public void Growing_the_skyscraper_gathers_clouds_and_a_big_drift_cloud_frees_the_sun()
    {
        var tower = Scalable("SkyScraper", 1);
        var clouds = Hidden("SkyClouds");
        Add<SkyScraper>(tower.gameObject, "clouds", clouds);
        // The sun starts locked, and the test expects the tower's growth to unlock it.
        var sun = Scalable("Sun", 1, "Sun", "cantScale", true);
        var drift = Scalable("DriftCloud", 2);
        Add<CloudsDriftWind>(drift.gameObject, "particles", Obj("Particles"));
        Host.Frame();
        Assert.False(clouds.activeSelf);
        tower.DoScaleBig();
        // 5.1 s after the tower grows, the gathered clouds show at scale 0.5 and the sun can scale
        // again.
        Host.Run(5.1f);
        Assert.True(clouds.activeSelf);
        Near(Vector3.one * 0.5f, clouds.transform.localScale);
        Assert.False(sun.GetCantScale());
        // The drift cloud starts at size 2 and ends locked at about 0.5 scale.
        Assert.True(drift.GetCantScale());
        Near(Vector3.one * 0.5f, drift.transform.localScale, 0.1f);
    }

    [Fact]
    public void The_big_trashcan_lets_its_balloon_out_and_closes_again()
    {
        var can = Scalable("Trashcan", 1);
        var balloon = Scalable("TrashBalloon", 1);
        balloon.gameObject.SetActive(false);
        Add<Trashcan>(can.gameObject, "balloon", balloon.gameObject, "open", new AudioClip("open"), "close", new AudioClip("close"), "down", -1f);
        Host.Frame();
        can.DoScaleBig();
        // Growing the can lets the balloon out within 1.1 s, at local height 2.
        Host.Run(1.1f);
        Assert.True(balloon.gameObject.activeSelf);
        Assert.Equal(2, balloon.transform.localPosition.y, 3);
        // Returning the can to normal hides the balloon again within one frame. The open and close
        // clips play in that order.
        can.DoScaleNormal();
        Host.Frame();
        Assert.False(balloon.gameObject.activeSelf);
        Assert.Equal(new[] { "open", "close" }, Played(can));
    }

    [Fact]
    public void The_tower_pops_the_balloon_and_frees_what_it_held()
    {
        var tower = Sound("Tower");
        // The spike's collider is created under the tower. A collider that touches the balloon
        // without that parent does not pop it.
        var spike = Obj("Spike", "Untagged", tower).AddComponent<BoxCollider>();
        var hidden = Hidden("Hidden");
        var particles = Hidden("Pop");
        var parent = Obj("Island");
        var balloon = Obj("Balloon");
        Add<PoppinBalloon>(balloon, "tower", tower, "poppingParticles", particles, "hiddenObject", hidden, "parentObj", parent, "balloonPop", new AudioClip("pop"));
        Host.Frame();
        manager.SetActiveObject(balloon);
        balloon.SendMessage("OnTriggerEnter", Obj("Loose").AddComponent<BoxCollider>());
        Assert.True(balloon.activeSelf);
        // The spike pops the balloon. The hidden object shows under the island parent, the pop
        // particles show, the active object is cleared and the pop clip plays on the tower.
        balloon.SendMessage("OnTriggerEnter", spike);
        Assert.False(balloon.activeSelf);
        Assert.True(hidden.activeSelf);
        Assert.Same(parent.transform, hidden.transform.parent);
        Assert.True(particles.activeSelf);
        Assert.Null(manager.GetActiveObject());
        Assert.Equal(new[] { "pop" }, Played(tower));
    }
}
