// The example host: it does Unity's part for the game's scripts here. It builds the three scenes in
// code with the real scripts from src/, runs frames and takes typed commands (see README.md).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Invector;
using Invector.CharacterController;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Host
{
    /// <summary>
    /// Length of one frame of game time. A wait turns its seconds into whole frames of this length,
    /// so wait 7.9 runs Math.Round(7.9 * 30) = 237 frames.
    /// </summary>
    public const float FrameLength = 1 / 30f;
    /// <summary>
    /// Usage line, printed when the host starts and for any command it does not know.
    /// </summary>
    const string Commands = "wait SECONDS | press METHOD [NUMBER] | touch TAG | hit NAME AMOUNT | show";
    /// <summary>
    /// Given to both instruction texts in GamePlay. AnimatedText reads the entry at its static
    /// stringIndex, so the array needs an entry for every index the game scripts set.
    /// </summary>
    static readonly string[] Instructions =
    {
        "Get out of your cell, beat both guards, take the key and walk out through the jail door.",
        "Beat the guards and pick up what they drop: the key opens doors, the money gives health.",
    };
    /// <summary>
    /// Holds every object the host built in the current scene, by name. Make reuses an entry
    /// instead of building a second object. Each scene builder clears it first, because the engine
    /// has already dropped the old scene's objects. Press, Screen and Show look only at these
    /// objects.
    /// </summary>
    static readonly Dictionary<string, GameObject> made = new Dictionary<string, GameObject>();

    public static void Main()
    {
        Open("Loading");
        Console.WriteLine("commands: " + Commands);
        string line;
        // Reads commands until Quit sets Application.quit or the input ends.
        while (!Application.quit && (line = Console.ReadLine()) != null)
            Command(line);
    }

    /// <summary>
    /// Registers the scene builders before any Open, because the engine calls the builder named by
    /// a load when that frame ends.
    /// </summary>
    static Host()
    {
        SceneManager.scenes["Loading"] = LoadingScene;
        SceneManager.scenes["MainMenu"] = MainMenuScene;
        SceneManager.scenes["GamePlay"] = GamePlayScene;
    }

    /// <summary>Loads a scene and runs the frame that starts it.</summary>
    public static void Open(string scene)
    {
        // LoadScene only marks the scene as pending, so the zero-length frame is what builds it.
        SceneManager.LoadScene(scene);
        Frame(0);
    }

    static void Frame(float seconds)
    {
        // A scene loaded at the end of a frame starts in the next one; it is run at once.
        if (SceneManager.Frame(seconds)) SceneManager.Frame(0);
    }

    static void LoadingScene()
    {
        made.Clear();
        Make("Loading").AddComponent<Loading>();
    }

    static void MainMenuScene()
    {
        made.Clear();
        MainMenu menu = Make("MainMenu").AddComponent<MainMenu>();
        // Wire makes the objects named by the menu's public fields, so the Hide call below finds
        // them.
        Wire(menu);
        // All level buttons start locked, so any button that ends up unlocked was unlocked by the
        // menu script when it starts on the next frame.
        foreach (Button button in menu.lvlbtn) button.interactable = false;
        Make("ads").AddComponent<GoogleMobileAdsDemoScript>();
        Hide("levelpanel", "loadingpanel", "quitpanel", "soundon");
    }

    static void GamePlayScene()
    {
        made.Clear();
        GameObject character = Make("Character");
        character.AddComponent<vCharacter>().currentHealth = 100;
        // The second layer makes GetLayerIndex("win") return 1 instead of -1.
        character.AddComponent<Animator>().layers = new[] { "Base Layer", "win" };
        // The enemies take the names enemy1 to enemy5. Part maps the enemy field of each EnemyN
        // script to these names.
        for (int i = 1; i <= 5; i++) Make("enemy" + i).AddComponent<v_AIController>().currentHealth = 100;
        foreach (string tag in new[] { "cctv", "door_cube", "jaildoor", "free", "bag", "key", "dollar" })
        {
            // Each trigger is named after its tag and gets a Collider, which are the two things
            // the touch command checks.
            Make(tag).tag = tag;
            made[tag].AddComponent<Collider>();
        }
        foreach (string name in new[] { "joystick1", "joystick2", "camera", "attack", "change" })
            Make(name).AddComponent<Image>().enabled = false;
        Make("alertsiren").AddComponent<AudioSource>().enabled = false;
        foreach (string name in new[] { "instructions", "instruction" })
        {
            // The object is hidden before AnimatedText is added, so its Awake and OnEnable wait
            // until a script shows it. OnEnable writes to text, and text is only set on the next
            // line.
            Make(name).SetActive(false);
            AnimatedText text = made[name].AddComponent<AnimatedText>();
            text.text = made[name].AddComponent<Text>();
            text.strings = Instructions;
        }
        Type[] scripts = { typeof(Player), typeof(Enemy1), typeof(Enemy2), typeof(Enemy3), typeof(Enemy4), typeof(Enemy5) };
        foreach (Type type in scripts)
        {
            // All six scripts sit on the character. AddComponent runs their Awake and OnEnable
            // here, before Wire fills their fields. Only Player stays enabled, but touch still
            // reaches the others, because SendMessage includes disabled scripts.
            MonoBehaviour script = (MonoBehaviour)character.AddComponent(type);
            script.enabled = type == typeof(Player);
            Wire(script);
        }
        Make("ads").AddComponent<GoogleMobileAdsDemoScript>();
        // Hides every panel, each slot of the level layout arrays and the enemies, all taken from
        // the names Wire made. The game scripts then decide what shows.
        Hide(made.Keys.Where(name => name.EndsWith("panel") || name.StartsWith("levels[") || name.StartsWith("enemy")).ToArray());
        Hide("black", "arrest", "arrest2", "arrest3", "arrest4", "adcanves", "handbag", "activekey");
    }

    // Fills each public field of a script as the scene would: an object of the field's name, with
    // the component the field asks for; scripts that share a name share the object.
    static void Wire(MonoBehaviour script)
    {
        foreach (FieldInfo field in script.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
            field.SetValue(script, Part(field.Name, field.FieldType, script));
    }

    static object Part(string name, Type type, MonoBehaviour script)
    {
        if (type.IsArray)
        {
            // lvlbtn gets 19 buttons, one for each level from 2 to 20. Any other array gets 8
            // elements, named like levels[0] to levels[7].
            Array parts = Array.CreateInstance(type.GetElementType(), name == "lvlbtn" ? 19 : 8);
            for (int i = 0; i < parts.Length; i++)
                parts.SetValue(Part(name + "[" + i + "]", type.GetElementType(), script), i);
            return parts;
        }
        // A field named enemy points at its script's own guard. In Enemy3, Substring(5) of the
        // type name gives 3, so the field gets enemy3.
        if (name == "enemy") name += script.GetType().Name.Substring(5);
        // Both names resolve to the character, so they get its vCharacter and its Animator with
        // the win layer.
        if (name == "chr" || name == "anim") name = "Character";
        GameObject part = Make(name);
        if (type == typeof(GameObject)) return part;
        // Reuses a component of the field's type that is already on the object, so two scripts
        // asking for the same part get the same instance.
        return part.GetComponent(type) ?? part.AddComponent(type);
    }

    static GameObject Make(string name)
    {
        GameObject part;
        if (!made.TryGetValue(name, out part))
        {
            // The count is taken after the insert, so the first object of a scene sits at (1, 0,
            // -1) and the second at (2, 0, -2).
            part = made[name] = new GameObject(name);
            // Distinct places, so that placing an enemy on a marker shows.
            part.transform.position = new Vector3(made.Count, 0, -made.Count);
        }
        return part;
    }

    static void Hide(params string[] names)
    {
        // Throws KeyNotFoundException for a name that has not been built yet.
        foreach (string name in names) made[name].SetActive(false);
    }

    /// <summary>Runs one typed command and prints what it changed on screen.</summary>
    public static void Command(string line)
    {
        // Takes a snapshot before the command, so that only the differences are printed.
        Dictionary<string, string> before = Screen();
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        float number = 0;
        // The last word is the number, read in the invariant culture, so 0.5 uses a dot. It stays
        // 0 when missing or unreadable.
        if (words.Length > 1) float.TryParse(words.Last(), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out number);
        switch (words.Length == 0 ? "" : words[0])
        {
            case "wait":
                // wait 0.2 runs Math.Round(6) = 6 frames; a wait shorter than half a frame runs
                // none.
                for (int i = (int)Math.Round(number / FrameLength); i > 0; i--) Frame(FrameLength);
                break;
            case "press":
                if (words.Length > 1) Press(words[1], (int)number);
                break;
            case "touch":
                // Find matches names, not tags; the GamePlay triggers carry both. A hidden trigger
                // cannot be touched.
                GameObject trigger = GameObject.Find(words.Length > 1 ? words[1] : "");
                if (trigger == null || trigger.GetComponent<Collider>() == null || !trigger.activeSelf)
                    Console.WriteLine("nothing to touch there");
                else
                {
                    // The collider goes to every script on the character, disabled ones included.
                    // The zero-length frame then lets Start, due coroutines and any scene load
                    // run.
                    GameObject.Find("Character").SendMessage("OnTriggerEnter", trigger.GetComponent<Collider>());
                    Frame(0);
                }
                break;
            case "hit":
                // Needs both a name and an amount: "hit enemy1" alone looks up the empty name and
                // finds nothing.
                GameObject target = GameObject.Find(words.Length > 2 ? words[1] : "");
                if (target == null || target.GetComponent<vCharacter>() == null)
                    Console.WriteLine("no one to hit there");
                else
                {
                    // The frame after this line lets the enabled scripts' Update run with the new
                    // health.
                    target.GetComponent<vCharacter>().currentHealth -= number;
                    Frame(0);
                }
                break;
            case "show":
                Show();
                break;
            default:
                Console.WriteLine("commands: " + Commands);
                break;
        }
        Dictionary<string, string> after = Screen();
        // An entry counts when its value changed. An entry that did not exist before, as after a
        // scene load, counts only when it is shown or is a non-empty text or value, so a new scene
        // does not list every hidden part.
        KeyValuePair<string, string>[] changed = after.Where(p => before.ContainsKey(p.Key) ? before[p.Key] != p.Value
            : p.Value == "shown" || p.Key.Contains(' ') && p.Value != "").ToArray();
        foreach (string state in new[] { "shown", "hidden", "enabled", "disabled" })
        {
            // Keys with a space are the text and value entries printed below; object and behaviour
            // entries are grouped here by state.
            string[] names = changed.Where(p => p.Value == state && !p.Key.Contains(' ')).Select(p => p.Key).ToArray();
            if (names.Length > 0) Console.WriteLine(state + ": " + string.Join(", ", names));
        }
        foreach (KeyValuePair<string, string> text in changed.Where(p => p.Key.Contains(' ')))
            Console.WriteLine(text.Key + ": " + text.Value);
    }

    static void Press(string method, int number)
    {
        // Searches the scripts on every built object in build order, hidden objects and disabled
        // scripts included. It takes the first script whose own class declares a public method of
        // that name.
        MonoBehaviour script = made.Values.SelectMany(o => o.GetComponents<MonoBehaviour>())
            .FirstOrDefault(s => s.GetType().GetMethod(method, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly) != null);
        if (script == null)
        {
            Console.WriteLine("no button for " + method + " here");
            return;
        }
        if (script is MainMenu && method == "OnLevelSelection")
        {
            // Level n above 1 is open when lvlbtn[n - 2] is interactable: level 3 checks
            // lvlbtn[1].
            if (number < 1 || number > 20)
            {
                Console.WriteLine("levels are 1 to 20");
                return;
            }
            if (number > 1 && !((MainMenu)script).lvlbtn[number - 2].interactable)
            {
                Console.WriteLine("level " + number + " is locked");
                return;
            }
        }
        MethodInfo call = script.GetType().GetMethod(method);
        // The number is passed only when the method takes a parameter, so that parameter must
        // accept an int.
        call.Invoke(script, call.GetParameters().Length == 0 ? null : new object[] { number });
        Frame(0);
    }

    // What shows on screen: each object shown or hidden, each behaviour enabled or disabled, each text.
    static Dictionary<string, string> Screen()
    {
        Dictionary<string, string> screen = new Dictionary<string, string>();
        foreach (GameObject part in made.Values)
        {
            screen[part.name] = part.activeSelf ? "shown" : "hidden";
            // Characters and waypoint areas are left out, so the report lists only the scene's
            // other behaviours and the game scripts.
            foreach (Behaviour behaviour in part.GetComponents<Behaviour>().Where(b => !(b is vCharacter || b is vWaypointArea)))
                screen[part.name + "." + behaviour.GetType().Name] = behaviour.enabled ? "enabled" : "disabled";
            Text text = part.GetComponent<Text>();
            if (text != null) screen[part.name + " text"] = text.text;
            Slider bar = part.GetComponent<Slider>();
            // Two decimals, so that a small change of the bar still shows as a changed value.
            if (bar != null) screen[part.name + " value"] = bar.value.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture);
        }
        return screen;
    }

    static void Show()
    {
        Console.WriteLine("scene " + SceneManager.GetActiveScene().name);
        Console.WriteLine("shown: " + string.Join(", ", made.Values.Where(o => o.activeSelf).Select(o => o.name)));
        foreach (Text text in made.Values.Select(o => o.GetComponent<Text>()).Where(t => t != null))
            Console.WriteLine("text " + text.gameObject.name + ": " + text.text);
        MainMenu menu = made.Values.Select(o => o.GetComponent<MainMenu>()).FirstOrDefault(m => m != null);
        // Level 1 is always listed; button i stands for level i + 2.
        if (menu != null) Console.WriteLine("open levels: 1" + string.Concat(menu.lvlbtn.Select((b, i) => b.interactable ? ", " + (i + 2) : "")));
        // Settings that were never saved read as 0.
        Console.WriteLine("saved: Levelnumber " + PlayerPrefs.GetInt("Levelnumber") + ", Lock " + PlayerPrefs.GetInt("Lock") + ", sound " + PlayerPrefs.GetInt("sound"));
        foreach (GameObject part in made.Values.Where(o => o.GetComponent<vCharacter>() != null))
        {
            v_AIController enemy = part.GetComponent<v_AIController>();
            Console.Write("health " + part.name + ": " + part.GetComponent<vCharacter>().currentHealth);
            // Position and route are printed only for visible enemies; the character has no
            // v_AIController, so it gets its health alone.
            if (enemy != null && part.activeSelf)
                Console.Write(", at " + part.transform.position + ", route " + (enemy.pathArea == null ? "none" : enemy.pathArea.gameObject.name));
            Console.WriteLine();
        }
    }
}
