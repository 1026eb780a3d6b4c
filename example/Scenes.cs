// The host's part: the three scenes, built in code as their layout would be, with the objects named, tagged
// and wired as the scripts read them. Prefabs are named after the sound or effect they stand for.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>
    /// Each name maps to a builder that Host.Load runs. A name not registered here fails at the
    /// dictionary lookup in Host's Build, so the scene names used by Program and by any LoadScene
    /// call must match these strings exactly.
    /// </summary>
    public static void Register()
    {
        Host.Register("S0_Titles", Titles);
        Host.Register("WorldTour", WorldTour);
        Host.Register("S3_Credits", Credits);
    }

    /// <summary>
    /// The tag defaults to "Untagged", and the coordinates are set as the local position, so an
    /// object made with a parent sits relative to it, as the rider's parts and camera do.
    /// </summary>
    static GameObject Make(string name, float x = 0, float y = 0, float z = 0, string tag = "Untagged", GameObject parent = null)
    {
        var go = new GameObject(name) { tag = tag };
        go.transform.SetParent(parent?.transform);
        go.transform.localPosition = new Vector3(x, y, z);
        return go;
    }

    /// <summary>
    /// Returns the object it was given so that calls chain. Host's PhysicsStep sends contact
    /// messages only when both objects have an enabled Collider. A contact where either collider is
    /// a trigger arrives as OnTrigger, and otherwise as OnCollision, so the trigger flag chooses
    /// which handlers a script gets.
    /// </summary>
    static GameObject Solid(GameObject go, bool trigger = false, float radius = 0.5f)
    {
        Collider collider = go.AddComponent<Collider>();
        collider.isTrigger = trigger;
        collider.radius = radius;
        return go;
    }

    /// <summary>
    /// The clip's name is what the audio log prints. AudioSource.Tick stops the source once its
    /// time reaches the length, so at 0.02 s a frame and pitch 1, a 2 s clip plays for about 100
    /// frames.
    /// </summary>
    static AudioSource Sound(GameObject go, string clip, float length)
    {
        AudioSource source = go.AddComponent<AudioSource>();
        source.clip = new AudioClip(clip, length);
        return source;
    }

    static void Titles()
    {
        Scr_TitleControl control = Make("TitleControl").AddComponent<Scr_TitleControl>();
        // Range(1, 4) yields 1 to 4, which gives Title1 to Title4 as children of the control.
        GameObject[] titles = Enumerable.Range(1, 4).Select(i => Make("Title" + i, parent: control.gameObject)).ToArray();
        (control.title1, control.title2, control.title3, control.title4) = (titles[0], titles[1], titles[2], titles[3]);
        // Only Title1 stays active, so TTex2, TTex3 and TTex4 each hide the title on show and show
        // the next one, in that order.
        foreach (GameObject title in titles.Skip(1))
            title.active = false;

        GameObject camera = Make("TitleCamera", 0, 1, -10);
        camera.AddComponent<Animator>();
        Scr_IntroTitleCamera intro = camera.AddComponent<Scr_IntroTitleCamera>();
        intro.titlecontrol = control.gameObject;
        intro.auselect = Host.Prefab("auselect");
    }

    static void WorldTour()
    {
        // Four planets in a row; a trigger zone for each switches the pull.
        string[] cities = { "LA", "NYC", "NRK", "OAK" };
        // The planets sit 200 apart along x in the order of cities: LA at 0, NYC at 200, NRK at
        // 400 and OAK at 600. That index order is what later pairs planets[0] to planets[3] with
        // planLA to planOAK.
        Transform[] planets = cities.Select((city, i) => Make("Planet" + city, 200 * i).transform).ToArray();
        // Each zone is named and tagged after its city, so a host line such as "touch LA" finds it
        // by name, and the scripts can tell it apart by tag.
        foreach (string city in cities)
            Solid(Make(city, tag: city), true);
        Make("Respawn1", 0, 10, -10, "Respawn");
        // Euler(90, 0, 0) is a quarter turn about x, which carries the up axis (0, 1, 0) onto (0,
        // 0, 1), so Respawn2 faces differently from Respawn1.
        Make("Respawn2", 0, 0, 10, "Respawn").transform.rotation = Quaternion.Euler(new Vector3(90, 0, 0));

        // The ground of LA is a Floor around its centre, so contact normals point away from it.
        Solid(Make("Floor", tag: "Floor"));
        Solid(Make("Obstacle", 0, 10, 4, "Obstacle"));
        Solid(Make("Obstacle2", 0, 10, 8, "Obstacle2"));
        Solid(Make("Water", 0, -10, 0, "Water"));
        // ObstacleTrigger shares the Obstacle tag but is a trigger. The same tag therefore reaches
        // OnTrigger handlers through this object and OnCollision handlers through the solid
        // Obstacle.
        Solid(Make("ObstacleTrigger", 0, 10, 12, "Obstacle"), true);
        // The four zones share one position, and each is tagged with its own name, which is how a
        // script tells them apart.
        foreach (string zone in new[] { "Launcher", "LoopBegin", "LoopEnd", "TeleDoor" })
            Solid(Make(zone, 10, 10, 0, zone), true);
        Solid(Make("Ahead", 10, 10, 5, "Ahead"), true).AddComponent<Scr_AheadDetect>();

        GameObject music = Make("Music");
        Scr_MusicControl musiccontrol = music.AddComponent<Scr_MusicControl>();
        musiccontrol.music = new[] { Sound(music, "Track1", 60), Sound(music, "Track2", 45), Sound(music, "Track3", 50) };
        musiccontrol.lowpass = music.AddComponent<AudioLowPassFilter>();

        GameObject teleflash = Make("TeleFlash");
        teleflash.AddComponent<Animator>();
        teleflash.AddComponent<Scr_TeleGraphic>();

        // The rider, its own collider colz1, the bone, the riding colliders and the limbs.
        GameObject rider = Make("Rider", 0, 10, 0, "Player");
        // Host's PhysicsStep moves the rider by velocity × 0.02 each frame; a velocity of (0, 0,
        // 10) advances it 0.2 along z per frame.
        rider.AddComponent<Rigidbody>();
        rider.AddComponent<Animator>();
        AudioSource rolling = Sound(rider, "Rolling", 2);
        // colz1 is the rider's own collider, while colz2 to colz6, head and chest are colliders on
        // children made by Part.
        Collider colz1 = rider.AddComponent<Collider>();
        Make("Spine", 0, 1, 0, parent: rider);
        // Makes a solid, non-trigger child at height y with the default 0.5 radius, and returns
        // its Collider for the fields below.
        Collider Part(string name, float y) => Solid(Make(name, 0, y, 0, parent: rider)).GetComponent<Collider>();
        foreach (string limb in new[] { "ArmL", "ArmR", "LegL", "LegR" })
        {
            // Each limb has its own collider and rigidbody, so the physics step moves it by its
            // own velocity, apart from the rider's.
            GameObject body = Solid(Make(limb, 0, 1, 0, parent: rider));
            body.AddComponent<Rigidbody>();
            body.AddComponent<Scr_RootonBail>();
        }

        // The follow camera rides under the rider, so the rider's Bail and Reanimate reach it.
        GameObject camera = Make("Camera", 0, 2, -2, parent: rider);
        camera.AddComponent<Animator>();
        Scr_LookatTargetWT look = camera.AddComponent<Scr_LookatTargetWT>();
        look.player = rider;
        look.zoomau = Host.Prefab("zoomau");

        // planets[0] to planets[3] follow the order of cities, so each plan field gets the planet
        // of its own name.
        Scr_MainTJCScript tjc = rider.AddComponent<Scr_MainTJCScript>();
        (tjc.planLA, tjc.planNYC, tjc.planNRK, tjc.planOAK) = (planets[0], planets[1], planets[2], planets[3]);
        (tjc.colz1, tjc.colz2, tjc.colz3, tjc.colz4) = (colz1, Part("colz2", 0.2f), Part("colz3", 0.4f), Part("colz4", 0.6f));
        (tjc.colz5, tjc.colz6, tjc.head, tjc.chest) = (Part("colz5", 0.8f), Part("colz6", 1), Part("head", 1.8f), Part("chest", 1.4f));
        (tjc.maincam, tjc.bailgraphic, tjc.teleflash, tjc.aucontrol, tjc.audiosource) = (camera, camera, teleflash, music, rolling);
        (tjc.auollie, tjc.auland, tjc.aucrash, tjc.aulaunch) = (Host.Prefab("auollie"), Host.Prefab("auland"), Host.Prefab("aucrash"), Host.Prefab("aulaunch"));
        (tjc.auspecial, tjc.auguitar, tjc.auturn, tjc.auwater) = (Host.Prefab("auspecial"), Host.Prefab("auguitar"), Host.Prefab("auturn"), Host.Prefab("auwater"));
        (tjc.auflow, tjc.splashfx) = (Host.Prefab("auflow"), Host.Prefab("splashfx"));
        // The script goes on the prefab itself, so each copy made from it carries the script.
        tjc.splashfx.AddComponent<Scr_SplashFX>();
        (tjc.aubail1, tjc.aubail2, tjc.aubail3) = (Host.Prefab("aubail1"), Host.Prefab("aubail2"), Host.Prefab("aubail3"));
        (tjc.aulaunch1, tjc.aulaunch2) = (Host.Prefab("aulaunch1"), Host.Prefab("aulaunch2"));
        (tjc.auland1, tjc.auland2, tjc.auland3) = (Host.Prefab("auland1"), Host.Prefab("auland2"), Host.Prefab("auland3"));

        GameObject trail = Make("Trail", parent: rider);
        trail.AddComponent<Scr_Trail2K>().trail = trail.AddComponent<TrailRenderer>();

        // The interview, its icons and the record counter, wired to each other.
        GameObject dialogue = Make("Dialogue");
        dialogue.AddComponent<Text>();
        GameObject counter = Make("Counter");
        counter.AddComponent<Text>();
        GameObject icons = Make("Icons");
        icons.AddComponent<Animator>();
        GameObject endtran = Make("EndTransition");
        // EndTransition starts inactive, so none of its components run until something activates
        // it.
        endtran.active = false;
        Scr_WorldTourDialogue talk = dialogue.AddComponent<Scr_WorldTourDialogue>();
        (talk.interview, talk.othericons, talk.records) = (Sound(dialogue, "Interview", 180), icons, counter);
        (talk.endtran, talk.au) = (endtran, Host.Prefab("pausesound"));
        Scr_RecordCount count = counter.AddComponent<Scr_RecordCount>();
        (count.dialogue, count.au) = (dialogue, Host.Prefab("milestonesound"));
        Scr_OtherIcons other = icons.AddComponent<Scr_OtherIcons>();
        (other.other1, other.other2) = (Make("Icon1", parent: icons), Make("Icon2", parent: icons));
        (other.other3, other.other4, other.dialogue) = (Make("Icon3", parent: icons), Make("Icon4", parent: icons), dialogue);

        GameObject recordfx = Host.Prefab("recordfx"), recordsound = Host.Prefab("recordsound");
        // The 55 records are triggers in a row at x = 0 to 54, with y 10 and z 20. They all share
        // one sound prefab, one effect prefab and the same counter.
        for (int i = 0; i < 55; i++)
        {
            Scr_Record record = Solid(Make("Record", i, 10, 20), true).AddComponent<Scr_Record>();
            (record.sound, record.fx, record.text) = (recordsound, recordfx, counter);
        }

        Scr_CloudMachine clouds = Make("CloudMachine", 0, 30, 0).AddComponent<Scr_CloudMachine>();
        (clouds.spawn1, clouds.spawn2) = (Host.Prefab("Cloud1"), Host.Prefab("Cloud2"));
        clouds.spawn1.AddComponent<Scr_CloudWaitDestroy>();
        clouds.spawn2.AddComponent<Scr_CloudWaitDestroy>();

        GameObject area = Solid(Make("AreaSound", 0, -30, 0), true);
        area.AddComponent<Scr_AudioAreaWorld>().audiosource = Sound(area, "Crowd", 20);
        GameObject horn = Solid(Make("TriggerSound", 0, -40, 0), true);
        horn.AddComponent<Scr_AudioTriggerWorld>().audiosource = Sound(horn, "Horn", 1.5f);

        // The ray looks along the rider's forward from a fixed point; Safety lies to its left.
        Scr_RayFront ray = Make("RayFront", 0, 50, 0).AddComponent<Scr_RayFront>();
        (ray.here, ray.there, ray.test) = (Make("Nose", 0, 0, 1, parent: rider), rider, Host.Prefab("test"));
        // Safety is solid rather than a trigger, with radius 1.5, centred at x = -8.5 at the same
        // height of 50 as RayFront.
        Solid(Make("Safety", -8.5f, 50, 0, "Safety"), false, 1.5f);

        GameObject dome = Make("Dome", 0, 60, 0);
        // The six indices form two triangles, 0-1-2 and 0-2-3, which share the edge 0-2.
        // Scr_RevNorms and Scr_FlipNormals both then work on this one mesh.
        dome.AddComponent<MeshFilter>().mesh = new Mesh { triangles = new[] { 0, 1, 2, 0, 2, 3 } };
        dome.AddComponent<Scr_RevNorms>();
        dome.AddComponent<Scr_FlipNormals>();

        GameObject enter = Make("EnterGraphic", 0, 70, 0);
        Sound(enter, "EnterSound", 1);
        enter.AddComponent<Scr_EnterGraphicCanB>();

        Make("Quality").AddComponent<Scr_QualitySettings>();
        GameObject print = Make("PrintText");
        TextMesh textmesh = print.AddComponent<TextMesh>();
        Scr_PrintText printtext = print.AddComponent<Scr_PrintText>();
        (printtext.textO, printtext.TJC) = (textmesh, rider);
    }

    static void Credits()
    {
        Make("Credits").AddComponent<Scr_Credits>().benendvo = Host.Prefab("benendvo");
    }
}
