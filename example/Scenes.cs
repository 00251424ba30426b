/*
 * Builds the three scenes in code for the stub engine: Register maps each scene name to a builder,
 * and Host.Load calls that builder after it drops the previous objects. Builders create objects
 * through Obj and its wrappers, whose GameObject constructor adds them to Host.objects. Creation
 * order is therefore the order in which Frame runs scripts and Find searches. Scripts get their
 * references by direct assignment of public fields. Demo1 reads DeadEnemyCountScritp.totalEnimies
 * while building, so that count must be set before the scene loads.
 */
using UnityEngine;

// The scenes' objects, built in code as Unity would load them; art and sound are blank placeholders.
// The cameras stand at the origin and look along +z, so a screen point (x, y) is the world's (x, y).
public static class Scenes
{
    public static void Register()
    {
        // The keys are the names that Host.Load and Application.LoadLevel take; "Demo 1" contains
        // a space, which Program's load command keeps.
        Host.scenes["ManuScene"] = ManuScene;
        Host.scenes["LevelsScene"] = LevelsScene;
        Host.scenes["Demo 1"] = Demo1;
    }

    static void ManuScene()
    {
        // The MainCamera tag makes this camera at the origin Camera.main, whose rays the clicks
        // use.
        Camera("Main Camera", "MainCamera");
        GameObject m = Obj("ManuScene");
        m.AddComponent<ManuSceneScript>();
        Clip(m, "click");
        // Buttons are 2 by 1 and 2 apart in y, so a click at one button's centre cannot land on
        // another.
        Button("Play", null, 0, 2);
        Button("More", null, 0, 0);
        Button("Rate", null, 0, -2);
    }

    // Level n is played with 6 + 2n enemies; opl unlocks it.
    static void LevelsScene()
    {
        Camera("Main Camera", "MainCamera");
        GameObject l = Obj("LevelsScene");
        LevelsScript s = l.AddComponent<LevelsScript>();
        Clip(l, "click");
        Obj("bg", l);
        Obj("loading", l).SetActive(false);
        s.levels = new GameObject[10];
        for (int n = 0; n < 10; n++)
        {
            // n % 5 * 3 - 6 spreads each row over x = -6, -3, 0, 3, 6, and n < 5 picks the row:
            // level 7 gives 2 * 3 - 6 = 0 and y = -1.
            s.levels[n] = Button(n.ToString(), null, n % 5 * 3 - 6, n < 5 ? 2 : -1);
            s.levels[n].tag = "levels";
            // Every level starts gray with its collider off, so the ray passes through it until a
            // script turns the collider on.
            s.levels[n].GetComponent<SpriteRenderer>().color = new Color(0.3f, 0.3f, 0.3f);
            s.levels[n].GetComponent<BoxCollider>().enabled = false;
        }
        Button("back", null, -6, -4);
    }

    // Every level plays this scene with DeadEnemyCountScritp.totalEnimies soldiers.
    static void Demo1()
    {
        // Only ncam carries the MainCamera tag, so it is Camera.main while active; gcam and
        // soljercam stay untagged.
        GameObject ncam = Camera("ncam", "MainCamera"), gcam = Camera("gcam", "Untagged"), uicam = Camera("uicam", "uicam");
        // The player stands at z = -5, on the same point as c2.
        GameObject player = Obj("Player", null, 0, 0, -5);
        player.tag = "Player";
        player.AddComponent<GunHanddle>();
        player.AddComponent<FPSInputController>();
        player.AddComponent<PlayerrottationHandling>();

        GameObject manager = Obj("GameManager");
        GAMEStates states = manager.AddComponent<GAMEStates>();
        states.failed = Obj("failed");
        states.pause = Obj("pause");
        states.complete = Obj("complete");
        states.exit = Obj("exit");
        states.loading = Obj("loading");
        // The panels start hidden and appear only through SetActive.
        foreach (GameObject panel in new[] { states.failed, states.pause, states.complete, states.exit, states.loading }) panel.SetActive(false);
        states.butttons = Obj("butttons");
        states.sitbutttons = Obj("sitbutttons");
        states.allmanus = Obj("allmanus");
        states.mi = Obj("mi").AddComponent<TextMesh>();
        states.player = player;
        PlayerHealthScript health = manager.AddComponent<PlayerHealthScript>();
        health.health = Obj("healthtext").AddComponent<TextMesh>();
        health.player = player;
        // This script must share its GameObject with GAMEStates, since it reaches it through
        // gameObject.GetComponent once every enemy is dead.
        manager.AddComponent<DeadEnemyCountScritp>();
        // Obj adds the parent's position, so airfire lands at (-20, 10, 1), far from the soldiers,
        // who stand at x = 4n.
        Button("airfire", states.butttons, -20, 10, 1);

        // The moves: the left point c3, the right point c1, and c2 where the player stands.
        GameObject c3 = Obj("c3", null, -6, 0, -5), c1 = Obj("c1", null, 6, 0, -5), c2 = Obj("c2", null, 0, 0, -5);
        GameObject moves = Obj("movebuttons");
        Button("left", moves, -20, 6, 1);
        Button("right", moves, -20, 2, 1);
        PlayerMovement2 move = Obj("PlayerMovement2").AddComponent<PlayerMovement2>();
        GameObject walkgroup = Obj("walkgroup");
        move.soldier = Obj("walker", walkgroup, 0, 0, -5);
        // SimpleAnimController compares the walker's position with movement.positon each frame, so
        // the walker needs this reference.
        move.soldier.AddComponent<SimpleAnimController>().movement = move;
        // The group is hidden after its child is built, so the walker's script does not run until
        // the group is shown.
        walkgroup.SetActive(false);
        move.player = player;
        move.c3 = c3;
        move.c1 = c1;
        move.c2 = c2;
        move.buttons = moves;
        move.ncam = ncam;
        move.gcam = gcam;
        Playermovement walk = Obj("Playermovement").AddComponent<Playermovement>();
        walk.soljer = Obj("soljer", null, 0, 0, -5);
        walk.soljercam = Camera("soljercam", "Untagged");
        walk.soljercam.SetActive(false);
        walk.uicam = uicam.GetComponent<Camera>();
        walk.player = player;
        walk.ncam = ncam;
        walk.gcam = gcam;
        walk.c3 = c3;
        walk.c1 = c1;
        walk.c2 = c2;
        walk.changeGun = Obj("changeGun");
        lookat look = Obj("lookat", null, 0, 0, 60).AddComponent<lookat>();
        look.firstlocation = Obj("first", null, 10, 0, 60).transform;
        look.secondlocation = Obj("second", null, 0, 0, 70).transform;
        look.thirdlocation = Obj("third", null, -10, 0, 60).transform;

        // The notice is a prefab: it stands outside the scene until a soldier copies it.
        GameObject notice = Obj("notice");
        notice.AddComponent<SpriteRenderer>();
        // Once out of Host.objects, the prefab is never found, updated or hit by rays; each
        // Instantiate of it builds a copy named "notice(Clone)", and that copy does enter the
        // list.
        Host.objects.Remove(notice);
        // walking loops one 30-frame state; combat runs aim for 40 frames, then fireing for 10,
        // then aim again.
        RuntimeAnimatorController walking = new RuntimeAnimatorController { name = "walk", states = new[] { ("walk", 30) } };
        RuntimeAnimatorController combat = new RuntimeAnimatorController { name = "combat", states = new[] { ("aim", 40), ("fireing", 10) } };
        // The count is read at build time, so the first level gets six soldiers.
        for (int n = 1; n <= DeadEnemyCountScritp.totalEnimies; n++)
        {
            // Each soldier walks along +z to its own cover, so it keeps its place on screen.
            GameObject group = Obj("group" + n, null, 4 * n, 0, 30), soldier = Obj("soldier" + n, group);
            // The group's own meshbody is separate from the soldier's, so "group1/meshbody" and
            // "soldier1/meshbody" are different objects.
            Obj("meshbody", group);
            SoldierScript s = soldier.AddComponent<SoldierScript>();
            soldier.AddComponent<Animator>().runtimeAnimatorController = walking;
            // The Rigidbody makes Host.Frame test the soldier against trigger boxes, and that test
            // delivers OnTriggerEnter when the soldier reaches its cover.
            soldier.AddComponent<Rigidbody>();
            Obj("Hips", soldier);
            Obj("ArtilleryStrike", soldier).SetActive(false);
            Obj("meshbody", soldier);
            Obj("ragdoll", soldier).SetActive(false);
            // With the default 1 x 1 x 1 boxes the parts stack at y 0.5, 1.5 and 2.5, so a click
            // at one part's centre hits only that part; neighbours stand 4 apart in x.
            Obj("legs", soldier, 0, 0.5f).AddComponent<BoxCollider>();
            Obj("body", soldier, 0, 1.5f).AddComponent<BoxCollider>();
            Obj("head", soldier, 0, 2.5f).AddComponent<BoxCollider>();
            GameObject gun = Obj("gun", soldier);
            s.gun = gun.AddComponent<EnemyGunScript>();
            Clip(gun, "shot");
            // Stays hidden until a shot hits; GunHanddle then shows it and calls resetvalues on
            // its EnemyHealthScript.
            GameObject h = Obj("health", soldier);
            h.SetActive(false);
            EnemyHealthScript e = h.AddComponent<EnemyHealthScript>();
            Clip(h, "hit");
            e.enemypower = new Sprite[6];
            // Index p holds power(6 - p), so index 0 is power6 and index 5 is power1; the bar
            // starts on index 0.
            for (int p = 0; p < 6; p++) e.enemypower[p] = new Sprite { name = "power" + (6 - p) };
            e.dead = new AudioClip { name = "dead" };
            e.headdead = new AudioClip { name = "headdead" };
            Obj("bar-2", h).AddComponent<SpriteRenderer>().sprite = e.enemypower[0];
            Obj("Reference", h);
            s.b = combat;
            s.u = notice;
            // The cover stands 4 ahead of the group in +z, and its trigger box is 1 deep, so a
            // soldier enters it from z = 33.5.
            GameObject cover = Obj("cover" + n, null, 4 * n, 0, 34);
            Obj("Enemycolider", cover).AddComponent<BoxCollider>().isTrigger = true;
            s.lookater(cover.transform);
        }
    }

    // A new object at (x, y, z) from its parent's position.
    static GameObject Obj(string name, GameObject parent = null, float x = 0, float y = 0, float z = 0)
    {
        // The constructor adds the object to Host.objects.
        GameObject g = new GameObject(name);
        Vector3 p = parent ? parent.transform.position : new Vector3();
        // The parent is set while the object still sits at the origin, and the position set
        // afterwards makes (x, y, z) the offset from the parent.
        g.transform.parent = parent ? parent.transform : null;
        g.transform.position = p + new Vector3(x, y, z);
        return g;
    }

    static GameObject Camera(string name, string tag)
    {
        GameObject g = Obj(name);
        g.tag = tag;
        g.AddComponent<Camera>();
        return g;
    }

    static GameObject Button(string name, GameObject parent, float x, float y, float z = 10)
    {
        GameObject g = Obj(name, parent, x, y, z);
        g.AddComponent<SpriteRenderer>().sprite = new Sprite { name = name };
        // This 2 x 1 box is what a click's ray hits.
        g.AddComponent<BoxCollider>().size = new Vector3(2, 1, 1);
        return g;
    }

    static AudioSource Clip(GameObject g, string clip)
    {
        AudioSource a = g.AddComponent<AudioSource>();
        // The clip is a blank with only a name, and the sounds are told apart by that name.
        a.clip = new AudioClip { name = clip };
        return a;
    }
}
