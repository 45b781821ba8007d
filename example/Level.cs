/*
 * The level, built in code as the engine's scene loader would build it: each object with its
 * components, and the scripts' serialized fields set by name, the private ones too. Run plays one
 * line of input on it and prints what changed.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using TMPro;
using UnityEngine;
using UnityEngine.AI;

public class Level
{
    /// <summary>
    /// Every object Make creates, keyed by its name. Make uses Dictionary.Add, so a second object
    /// with the same name throws ArgumentException while the scene is being built.
    /// </summary>
    public readonly Dictionary<string, GameObject> Objects = new Dictionary<string, GameObject>();
    /// <summary>
    /// activeSelf of each object as of the last Report. An object's first Report only records its
    /// state, so nothing prints for objects that are new.
    /// </summary>
    private readonly Dictionary<string, bool> wasActive = new Dictionary<string, bool>();
    /// <summary>
    /// Last position text of each top-level object, already rounded by Round. A move that leaves
    /// the rounded text the same is never printed.
    /// </summary>
    private readonly Dictionary<string, string> wasAt = new Dictionary<string, string>();
    /// <summary>
    /// Chosen by the first word of a "digits" or "phone" line. Each validator has its own text in
    /// typed, and that text carries over from one line to the next.
    /// </summary>
    private readonly Dictionary<string, TMP_InputValidator> validators = new Dictionary<string, TMP_InputValidator>
    {
        ["digits"] = new TMP_DigitValidator(),
        ["phone"] = new TMP_PhoneNumberValidator()
    };
    private readonly Dictionary<string, string> typed = new Dictionary<string, string> { ["digits"] = "", ["phone"] = "" };

    /// <summary>
    /// An unknown name throws KeyNotFoundException from the dictionary.
    /// </summary>
    public GameObject this[string name] => Objects[name];

    /// <summary>
    /// Engine.Clear runs first so that components left from an earlier level neither get frames nor
    /// turn up in finds. The closing Report records each object's state and position as a baseline,
    /// so the first Run prints only what its frames changed.
    /// </summary>
    public static Level Build()
    {
        Engine.Clear();
        Level level = new Level();
        level.MakeScene();
        level.Report();
        return level;
    }

    private void MakeScene()
    {
        GameObject floor = Make("Floor", 0, -0.5f, 0);
        // The mask built below is 1 << 8 = 256. No other object sets a layer, so a Physics.Raycast
        // with that mask can hit only this box.
        floor.layer = 8;
        // The box is centred at y -0.5 and is 1 high, so its top face lies at y 0.
        Box(floor, 400, 1, 400, false);

        GameObject player = Make("Player", 0, 1, 0);
        player.tag = "Player";
        // Parented children take these coordinates as offsets from the player. Their world
        // positions follow the player, and Report skips them.
        GameObject orientation = Make("Orientation", 0, 0, 0, player);
        GameObject head = Make("CameraPos", 0, 0.7f, 0, player);
        GameObject playerDestination = Make("PlayerDestination", 0, 0, 0, player);
        player.AddComponent<Rigidbody>();
        Box(player, 1, 2, 1, false);
        // Each name must match a field of the script exactly, including case, because Add looks it
        // up by reflection. The same applies to odd spellings such as "orintation" below.
        Add<PlayerMovement>(player, ("moveSpeed", 7f), ("groundDrag", 5f), ("playerHeight", 2f),
            ("whatIsGround", new LayerMask { value = 1 << floor.layer }), ("orientation", orientation.transform));
        player.AddComponent<PhotoCollecter>();
        Add<Footsteps>(player, ("FootStep", Make("FootStep", 0, 0, 0, player)));
        GameObject holder = Make("CameraHolder", 0, 1.7f, 0);
        Add<CameraMove>(holder, ("cameraPosition", head.transform));
        Add<PlayerCamera>(Make("Camera", 0, 0, 0, holder), ("SensX", 100f), ("SensY", 100f), ("orintation", orientation.transform));

        Make("Intro", 0, 0, 0).AddComponent<IntroScreen>();
        Add<ActiavationScript>(Make("CutscenePlayer", 0, 0, 0), ("cutscene", Make("Cutscene", 0, 0, 0)));
        Make("NavMesh", 0, 0, 0).AddComponent<NavMeshCreator>();
        Make("AnxietyTimer", 0, 0, 0).AddComponent<AnxietyTimer>();
        Add<AudioMananger>(Make("AudioManager", 0, 0, 0), ("sounds", new[]
        {
            new Sound { name = "Ambience", clip = Clip("Ambience"), volume = 0.5f, pitch = 1, loop = true },
            new Sound { name = "Scream", clip = Clip("Scream"), volume = 1, pitch = 1, spatialblend = 1 }
        }));

        MakeLamp<PartOneLamp>("LampOne", 0, 3, 12);
        MakeLamp<PartTwoLamp>("LampTwo", -20, 3, 24);
        MakeLamp<PartThreeLamp>("LampThree", 20, 3, 24);

        GameObject home = Make("MonsterOneHome", 16, 1, 32);
        // The creature-specific fields come first. MakeCreature appends the shared ones after
        // them.
        GameObject monsterOne = MakeCreature<MonsterMovement>("MonsterOne", 16, 32, 2,
            ("WanderPoint", home), ("DestinationPoint", Make("MonsterOneDestination", 0, 0, 0, home)));
        GameObject monsterTwo = MakeCreature<MonsterMovementTwo>("MonsterTwo", 60, 60, 4);
        GameObject monsterThree = MakeCreature<MonsterMovementThree>("MonsterThree", -60, 90, 4);
        Make("PatrolPointOne", 60, 1, 60).AddComponent<PatrolPoint>();
        Make("PatrolPointTwo", 60, 1, 90).AddComponent<PatrolPoint>();
        Make("PatrolPointThree", -60, 1, 90).AddComponent<PatrolPoint>();
        Make("PatrolPointFour", -60, 1, 60).AddComponent<PatrolPoint>();

        GameObject exitTrigger = Make("ExitTrigger", 0, 1, 45);
        exitTrigger.AddComponent<ExitTrigger>();
        Box(exitTrigger, 6, 2, 1, true);
        Add<LevelOneController>(Make("LevelOne", 0, 0, 0), ("EntranceCinematic", Make("EntranceCinematic", 0, 0, 0)),
            ("ExitCinematic", Make("ExitCinematic", 0, 0, 0)), ("ExitTrigger", exitTrigger),
            ("ExitOrb", Make("ExitOrb", 0, 1, 46)), ("PhotoMap", Make("LevelMap", 0, 0, 0)), ("Monster", monsterOne));
        GameObject entranceTrigger = Make("EntranceTrigger", 0, 1, 6);
        entranceTrigger.AddComponent<EntranceTrigger>();
        Box(entranceTrigger, 6, 2, 1, true);

        // Each entry is the Image child that MakePhoto returns, not the frame. These children
        // become both the controller's One, Two and Three and the companion's shards.
        GameObject[] photos = { MakePhoto("PhotoOne", 0, 20), MakePhoto("PhotoTwo", -20, 30), MakePhoto("PhotoThree", 20, 30) };
        Add<PhotoController>(Make("PhotoController", 0, 0, 0), ("PhotoMap", Make("PhotoMap", 0, 0, 0)),
            ("PhotoShardOne", Make("MapShardOne", 0, 0, 0)), ("PhotoShardTwo", Make("MapShardTwo", 0, 0, 0)),
            ("PhotoShardThree", Make("MapShardThree", 0, 0, 0)), ("MapMarker", Make("MapMarker", 0, 0, 0)),
            ("One", photos[0]), ("Two", photos[1]), ("Three", photos[2]),
            ("MonsterOne", monsterOne), ("MonsterTwo", monsterTwo), ("MonsterThree", monsterThree));

        GameObject orb = Make("LightOrb", 1, 1, 1);
        orb.AddComponent<NavMeshAgent>();
        Add<LightCompanion>(orb, ("DestinationPoint", playerDestination),
            ("ShardOne", photos[0]), ("ShardTwo", photos[1]), ("ShardThree", photos[2]));

        TMP_Dropdown placeholder = Make("DropdownWithPlaceholder", 0, 0, 0).AddComponent<TMP_Dropdown>();
        // This dropdown starts at -1, while the other keeps the default value of 0.
        placeholder.value = -1;
        Add<DropdownSample>(Make("DropdownSample", 0, 0, 0), ("text", Make("DropdownText", 0, 0, 0).AddComponent<TextMeshProUGUI>()),
            ("dropdownWithoutPlaceholder", Make("Dropdown", 0, 0, 0).AddComponent<TMP_Dropdown>()), ("dropdownWithPlaceholder", placeholder));
    }

    /// <summary>
    /// Each lamp gets a Lamp and a T on the same object. T receives a child named name + "Light",
    /// the lamp's own AudioSource, and a clip named name + "Flicker".
    /// </summary>
    private void MakeLamp<T>(string name, float x, float y, float z) where T : MonoBehaviour, new()
    {
        GameObject lamp = Make(name, x, y, z);
        lamp.AddComponent<Lamp>();
        Add<T>(lamp, ("WhiteLight", Make(name + "Light", 0, 0, 0, lamp)), ("audiosource", lamp.AddComponent<AudioSource>()),
            ("WhiteFlicker", Clip(name + "Flicker")));
    }

    /// <summary>
    /// Every creature stands at y 1, with a NavMeshAgent and a shared set of chase values. For
    /// example, MonsterTwo starts at (60, 1, 60) with wanderSpeed 4.
    /// </summary>
    private GameObject MakeCreature<T>(string name, float x, float z, float wanderSpeed, params (string, object)[] fields)
        where T : MonoBehaviour, new()
    {
        GameObject creature = Make(name, x, 1, z);
        creature.AddComponent<NavMeshAgent>();
        // Fields are set in list order, so if a caller passed one of the shared names, the shared
        // value assigned later would win.
        Add<T>(creature, fields.Concat(new (string, object)[]
        {
            ("wanderSpeed", wanderSpeed), ("attackSpeed", 3f), ("attackdistance", 12f), ("stopDuration", 2f),
            ("audioSource", creature.AddComponent<AudioSource>()), ("MonsterRoam", Clip(name + "Roam")), ("MonsterAttack", Clip(name + "Attack"))
        }).ToArray());
        return creature;
    }

    // Returns the photo itself, the child that a pickup hides.
    private GameObject MakePhoto(string name, float x, float z)
    {
        GameObject frame = Make(name, x, 1, z);
        // This trigger box is 3 by 2 by 3 around the frame, which stands at y 1.
        Box(frame, 3, 2, 3, true);
        GameObject photo = Make(name + "Image", 0, 0, 0, frame);
        Add<Photo>(frame, ("photo", photo), ("photoback", Make(name + "Back", 0, 0, 0, frame)),
            ("audiosource", frame.AddComponent<AudioSource>()), ("PhotoSound", Clip(name + "Sound")),
            ("PickUpText", Make(name + "Text", 0, 0, 0, frame)));
        return photo;
    }

    /// <summary>
    /// The coordinates are local. With a parent they are an offset from it, and with a null parent
    /// the object is top-level.
    /// </summary>
    private GameObject Make(string name, float x, float y, float z, GameObject parent = null)
    {
        GameObject made = new GameObject(name);
        // The parent is set before localPosition. Transform.position reads through the parent
        // chain, so the same numbers mean an offset or a world point depending on whether a parent
        // is set.
        made.transform.parent = parent?.transform;
        made.transform.localPosition = new Vector3(x, y, z);
        Objects.Add(name, made);
        return made;
    }

    /// <summary>
    /// The fields are assigned right after AddComponent and before any Engine.Frame, so the
    /// script's Awake and Start already see them. An unknown name makes GetField return null, which
    /// throws at SetValue. A value of the wrong type makes SetValue throw ArgumentException.
    /// </summary>
    private static void Add<T>(GameObject target, params (string name, object value)[] fields) where T : Component, new()
    {
        T component = target.AddComponent<T>();
        foreach ((string name, object value) in fields)
        {
            typeof(T).GetField(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(component, value);
        }
    }

    private static void Box(GameObject target, float x, float y, float z, bool trigger)
    {
        BoxCollider box = target.AddComponent<BoxCollider>();
        box.size = new Vector3(x, y, z);
        box.isTrigger = trigger;
    }

    /// <summary>
    /// The clip carries only a name, which is what AudioSource prints when it plays.
    /// </summary>
    private static AudioClip Clip(string name)
    {
        return new AudioClip { name = name };
    }

    // N [KEY ...] [mouse DX DY], sound NAME, dropdown A B, digits CHARS or phone CHARS.
    public void Run(string line)
    {
        // Runs of spaces collapse, so a blank or all-space line does nothing.
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0)
        {
            return;
        }
        switch (words[0])
        {
            case "sound":
                // A "sound" line with no name throws IndexOutOfRangeException.
                this["AudioManager"].GetComponent<AudioMananger>().Play(words[1]);
                break;
            case "dropdown":
                // Both dropdown values are set before OnButtonClick runs. The text is read after
                // the click, so the printed line shows what the click wrote.
                this["Dropdown"].GetComponent<TMP_Dropdown>().value = int.Parse(words[1]);
                this["DropdownWithPlaceholder"].GetComponent<TMP_Dropdown>().value = int.Parse(words[2]);
                this["DropdownSample"].GetComponent<DropdownSample>().OnButtonClick();
                Console.WriteLine(this["DropdownText"].GetComponent<TextMeshProUGUI>().text);
                break;
            case "digits":
            case "phone":
                // Characters are fed one at a time. A "digits" or "phone" line with no characters
                // prints the current text unchanged.
                foreach (char typedChar in words.Length > 1 ? words[1] : "")
                {
                    string text = typed[words[0]];
                    // The caret is always placed at the end of the text typed so far, so every
                    // character is checked as if appended.
                    int caret = text.Length;
                    validators[words[0]].Validate(ref text, ref caret, typedChar);
                    typed[words[0]] = text;
                }
                Console.WriteLine(typed[words[0]]);
                break;
            default:
                // Any other first word is taken as a frame count, e.g. "30 W mouse 5 0".
                Play(words);
                break;
        }
    }

    private void Play(string[] words)
    {
        // These keys and mouse moves are held for every frame of the line. For example, "30 W
        // mouse 5 0" holds W with a mouse X of 5 for 30 frames.
        List<KeyCode> keys = new List<KeyCode>();
        float mouseX = 0;
        float mouseY = 0;
        for (int i = 1; i < words.Length; i++)
        {
            if (words[i] == "mouse")
            {
                // "mouse" consumes the next two words. If either is missing, the parse throws
                // IndexOutOfRangeException.
                mouseX = float.Parse(words[++i], CultureInfo.InvariantCulture);
                mouseY = float.Parse(words[++i], CultureInfo.InvariantCulture);
            }
            else
            {
                // Enum.Parse matches key names with case, so "w" throws. Only the KeyCode names
                // are accepted.
                keys.Add(Enum.Parse<KeyCode>(words[i]));
            }
        }
        // A count of zero or less runs no frame, but Report still runs. A first word that is not a
        // number throws FormatException.
        for (int frame = int.Parse(words[0]); frame > 0; frame--)
        {
            // Feeding the same held keys each frame means GetKeyDown is true only in the first
            // frame of the line. It is not true even then if the previous line ended holding the
            // same key.
            Input.Feed(keys, mouseX, mouseY);
            Engine.Frame();
        }
        Report();
    }

    // Prints each object switched on or off, and each top-level object moved, since the last call.
    private void Report()
    {
        foreach (GameObject shown in Objects.Values)
        {
            if (wasActive.TryGetValue(shown.name, out bool active) && active != shown.activeSelf)
            {
                Console.WriteLine(shown.name + (shown.activeSelf ? " on" : " off"));
            }
            wasActive[shown.name] = shown.activeSelf;
            // Only top-level objects are checked for moves. A child's position is an offset from
            // its parent, so it follows the parent.
            if (shown.transform.parent == null)
            {
                Vector3 p = shown.transform.position;
                // For example, a position of (16.04, 1, 31.96) becomes "(16.0, 1.0, 32.0)".
                string at = "(" + Round(p.x) + ", " + Round(p.y) + ", " + Round(p.z) + ")";
                if (wasAt.TryGetValue(shown.name, out string before) && before != at)
                {
                    Console.WriteLine(shown.name + " at " + at);
                }
                wasAt[shown.name] = at;
            }
        }
    }

    private static string Round(float value)
    {
        // Math.Round uses round-half-to-even here. Adding 0.0 turns a negative zero into positive
        // zero, so -0.04 prints "0.0" rather than "-0.0".
        return (Math.Round(value, 1) + 0.0).ToString("0.0", CultureInfo.InvariantCulture);
    }
}
