// The start: builds the five scenes in code, as their scene files would, loads scene 0 and plays
// them from typed player actions, one a line, in place of Unity.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;

public static class Program
{
    static readonly string[] buttons = { "Horizontal", "Vertical", "Fire1" };

    //幾個腳本共用的物件
    static readonly Dictionary<string, string> same = new Dictionary<string, string>
    {
        ["guna_weapon"] = "guna", ["gun1_weapon"] = "gun1", ["gun2_weapon"] = "gun2"
    };

    /// <summary>
    /// Name to object for the scene being built; build replaces it, and scene_object, fill and
    /// effect read and add to it, so a name asked for twice in one build gives one shared object.
    /// </summary>
    static Dictionary<string, GameObject> named;

    public static void Main()
    {
        // Needed before load(0): scene_host.load calls build_scene for the first scene and again
        // for every scene a script later asks for with SceneManager.LoadScene.
        scene_host.build_scene = build;
        scene_host.load(0);
        string line;
        while (!Application.quit_called && (line = Console.ReadLine()) != null)
        {
            act(line);
        }
    }

    // One player action
    public static void act(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        string verb = words.Length > 0 ? words[0] : "";
        // Only a three-word line names two objects; a name not found gives null, which the bool
        // tests below treat as absent, ending in the unknown command message.
        GameObject a = words.Length == 3 ? scene_host.find(words[1]) : null;
        GameObject b = words.Length == 3 ? scene_host.find(words[2]) : null;
        if (verb == "click" && words.Length == 2 && click(words[1]))
        {
            // a button answered; a click that none answers falls through to the last line
        }
        else if (verb == "wait" && words.Length == 2 && int.TryParse(words[1], out int frames))
        {
            // Each frame advances 0.1 s scaled by Time.timeScale; wait 5 at scale 1 moves the
            // clock 0.5 s, and a scene asked for during a frame is built at that frame's end.
            for (int i = 0; i < frames; i++)
            {
                scene_host.frame(0.1f);
            }
        }
        else if ((verb == "press" || verb == "release") && words.Length == 2 && buttons.Contains(words[1]))
        {
            if (verb == "press")
            {
                // Only queued: the button counts as down during the next frame alone, so press
                // Fire1 needs at least wait 1 before a script can see it.
                Input.press(words[1]);
            }
            else
            {
                Input.release(words[1]);
            }
        }
        else if (verb == "touch" && a && b)
        {
            scene_host.touch(a, b);
        }
        else if (verb == "part" && a && b)
        {
            scene_host.part(a, b);
        }
        else if (line.Trim() == "show")
        {
            show();
        }
        else if (line.Trim() != "")
        {
            Console.WriteLine("unknown command or name: " + line);
        }
    }

    // A UI button: the first component of the scene with a public method of that name
    static bool click(string method_name)
    {
        // Objects come parents first and components in the order added, inactive ones included, so
        // the first script found answers; DeclaredOnly skips inherited methods and EmptyTypes
        // matches only methods without parameters.
        foreach (MonoBehaviour part in scene_host.objects().SelectMany(obj => obj.GetComponents<MonoBehaviour>()))
        {
            MethodInfo method = part.GetType().GetMethod(method_name, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly, Type.EmptyTypes);
            if (method != null)
            {
                try
                {
                    // An exception thrown by the button's method is logged to the error stream,
                    // and the click still counts as answered.
                    method.Invoke(part, null);
                }
                catch (TargetInvocationException error)
                {
                    Debug.Log(error.InnerException);
                }
                return true;
            }
        }
        return false;
    }

    static void show()
    {
        Console.WriteLine("scene " + scene_host.scene);
        foreach (GameObject obj in scene_host.objects().Where(obj => obj.activeInHierarchy))
        {
            string shown = obj.name;
            foreach (Component part in obj.GetComponents<Component>())
            {
                if (part is Text text && text.enabled)
                {
                    shown += " text \"" + text.text + "\" " + text.color;
                }
                else if (part is Image image && image.enabled)
                {
                    shown += " fill " + image.fillAmount;
                }
                else if (part is Animator animator)
                {
                    shown += " animator " + string.Join(",", animator.flags.Where(flag => flag.Value).Select(flag => flag.Key));
                }
            }
            Console.WriteLine(shown);
        }
    }

    public static void build(int index)
    {
        named = new Dictionary<string, GameObject>();
        if (index == 0)
        {
            script<menu>();
            script<Scene_control>();
            script<AD>();
            script<in_purchase>();
        }
        else if (index == 1)
        {
            script<main_to_control>();
        }
        else if (index == 2)
        {
            script<main_to_weapon>();
        }
        else if (index == 3)
        {
            round();
        }
        else if (index == 4)
        {
            // Scene 4 puts camera_show and weapon_control on one object; the positions below are
            // set after fill has made the three show objects, since named has no entry for them
            // before.
            GameObject camera = scene_object("camera");
            camera.transform.position = new Vector3(0, 1, 10);
            fill(camera.AddComponent<camera_show>());
            fill(camera.AddComponent<weapon_control>());
            named["gun1_show"].transform.position = new Vector3(0, 0, -10);
            named["gun2_show"].transform.position = new Vector3(0, 0, 0);
            // weapon_control.shown compares z: the camera at z 10 matches guna_show at z 10, so
            // guna is the gun in view when the scene starts.
            named["guna_show"].transform.position = new Vector3(0, 0, 10);
            script<Scene_control>();
            script<AD>();
            script<menu>();
        }
        if (named.TryGetValue("ad_table", out GameObject table))
        {
            table.SetActive(false);
        }
    }

    /// <summary>
    /// Builds scene 3: the player's scripts are filled first, because effect and the parenting loop
    /// below only look names up in named and throw KeyNotFoundException for a name no fill has
    /// made.
    /// </summary>
    static void round()
    {
        script<control_scene>();
        GameObject player = scene_object("player");
        player.tag = "aim";
        player.AddComponent<Animator>();
        hum_attack health = fill(player.AddComponent<hum_attack>());
        health.deer_attack = 10;
        health.zom_attack = 10;
        health.deadReplacement = new GameObject("deadReplacement").transform;
        fill(player.AddComponent<move_fire>());
        fill(player.AddComponent<hum_an2>());
        fill(player.AddComponent<hum_animator_keyboard>());
        effect("fire_normal", "fire_normal");
        for (int i = 1; i <= 3; i++)
        {
            //冷卻顯示在各槍的技能按键下
            foreach ((string gun, string skills) in new[] { ("guna", "skill_a_control"), ("gun1", "skill_1_control"), ("gun2", "skill_2_control") })
            {
                // With i = 2 and gun1 this moves gun1_skil2_coolingImage and gun1_clod_text2 under
                // skill_1_control, so they show only while that object is active in the hierarchy.
                named[gun + "_skil" + i + "_coolingImage"].transform.SetParent(named[skills].transform);
                named[gun + "_clod_text" + i].transform.SetParent(named[skills].transform);
            }
            effect("gun1_skill_" + i, "skill_" + i);
            effect("gun2_skill_" + i, "gun_2_skill_" + i);
            effect("guna_skill_" + i, "gun_a_skill" + i);
        }

        //鹿：場景外的預製體
        GameObject deer = new GameObject("deer");
        // The deer and everything below it are never passed to scene_host.add, so they receive no
        // Start, Update or contacts and aren't found by name; the deer only reaches the scene
        // through produce.Obj_Creat.
        deer.AddComponent<Animator>();
        deer.AddComponent<NavMeshAgent>();
        GameObject deer_corpse = new GameObject("deadReplacement");
        deer_corpse.AddComponent<diet_destory>();
        deer.AddComponent<master_deer>().deadReplacement = deer_corpse.transform;
        GameObject zone = new GameObject("zone");
        zone.transform.SetParent(deer.transform);
        GameObject trigger = new GameObject("trigger") { tag = "deer_attack" };
        trigger.transform.SetParent(zone.transform);
        zone.AddComponent<deer_attack_trigger>().trigger = trigger;
        deer_produce produce = scene_object("deer_produce").AddComponent<deer_produce>();
        produce.Obj_Creat = deer;
        produce.Tran_CreatPoint = scene_object("Tran_CreatPoint").transform;

        GameObject zombie = scene_object("zombie");
        zombie.AddComponent<Animator>();
        zombie.AddComponent<NavMeshAgent>();
        zombie.AddComponent<master_attack>().deadReplacement = new GameObject("deadReplacement").transform;
        scene_object("bomb1").tag = "bomb1";
        script<ad_zom_lim>().ad_zom_table.SetActive(false);
        script<AD>();
    }

    static void effect(string name, string tag)
    {
        named[name].tag = tag;
        named[name].SetActive(false);
    }

    /// <summary>
    /// Makes or reuses an object named after the type, e.g. script&lt;menu&gt;() uses the object
    /// menu, adds a new T to it and fills its fields.
    /// </summary>
    static T script<T>() where T : MonoBehaviour, new()
    {
        return fill(scene_object(typeof(T).Name).AddComponent<T>());
    }

    // The scene's objects for the script's public fields, each named after its field
    static T fill<T>(T part) where T : MonoBehaviour
    {
        // GetFields gives public fields, static ones too; only null ones are set, so value-type
        // and already-given fields are left alone, and types other than the three below stay null.
        foreach (FieldInfo field in part.GetType().GetFields().Where(field => field.GetValue(part) == null))
        {
            // Fields listed in same share one object: guna_weapon in any script gets the object
            // guna.
            string name = same.TryGetValue(field.Name, out string shared) ? shared : field.Name;
            if (field.FieldType == typeof(GameObject))
            {
                field.SetValue(part, scene_object(name));
            }
            else if (field.FieldType == typeof(Text))
            {
                field.SetValue(part, ui<Text>(name));
            }
            else if (field.FieldType == typeof(Image))
            {
                field.SetValue(part, ui<Image>(name));
            }
        }
        return part;
    }

    static T ui<T>(string name) where T : Component, new()
    {
        // Reuses a Text or Image the object already has, so two fields naming one object share its
        // component.
        return scene_object(name).GetComponent<T>() ?? scene_object(name).AddComponent<T>();
    }

    static GameObject scene_object(string name)
    {
        if (!named.TryGetValue(name, out GameObject obj))
        {
            obj = named[name] = new GameObject(name);
            scene_host.add(obj);
        }
        return obj;
    }
}
