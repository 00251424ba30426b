using UnityEngine;

// The scenes' objects, built in code as Unity would load them; art and sound are blank placeholders.
// The cameras stand at the origin and look along +z, so a screen point (x, y) is the world's (x, y).
public static class Scenes
{
    public static void Register()
    {
        Host.scenes["ManuScene"] = ManuScene;
        Host.scenes["LevelsScene"] = LevelsScene;
    }

    static void ManuScene()
    {
        Camera("Main Camera", "MainCamera");
        GameObject m = Obj("ManuScene");
        m.AddComponent<ManuSceneScript>();
        Clip(m, "click");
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
            s.levels[n] = Button(n.ToString(), null, n % 5 * 3 - 6, n < 5 ? 2 : -1);
            s.levels[n].tag = "levels";
            s.levels[n].GetComponent<SpriteRenderer>().color = new Color(0.3f, 0.3f, 0.3f);
            s.levels[n].GetComponent<BoxCollider>().enabled = false;
        }
        Button("back", null, -6, -4);
    }

    // A new object at (x, y, z) from its parent's position.
    static GameObject Obj(string name, GameObject parent = null, float x = 0, float y = 0, float z = 0)
    {
        GameObject g = new GameObject(name);
        Vector3 p = parent ? parent.transform.position : new Vector3();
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
        g.AddComponent<BoxCollider>().size = new Vector3(2, 1, 1);
        return g;
    }

    static AudioSource Clip(GameObject g, string clip)
    {
        AudioSource a = g.AddComponent<AudioSource>();
        a.clip = new AudioClip { name = clip };
        return a;
    }
}
