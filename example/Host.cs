// The host's part, where Unity would stand, and no more: it builds the scenes the scripts look up
// (blank placeholders for art and prefabs), calls Awake, Start and Update as the engine does,
// delivers the contacts that its physics would, reads commands from standard input and prints the
// screen after each.
//
// Settings: GAME_DATA, the folder of the saved profile (default: a folder of this user's);
// GAME_SERVER, the ranking and order server (default: the stand-in on this machine, port 8080).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;

/// <summary>
/// Drives the scripts from text commands. Main reads lines; Step turns each line into a UI message,
/// an input edge, a contact or a run of frames; Frame advances the scripts; Screen renders the
/// state. The started set is shared by StartNew and Frame, so each behaviour gets Start once,
/// before its first Update.
/// </summary>
public class Host
{
    /// <summary>
    /// Behaviours whose Start has run. Frame calls Update only on members, so a script created
    /// during a frame waits for a later StartNew before it gets any Update. Entries are only ever
    /// added.
    /// </summary>
    readonly HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();
    /// <summary>
    /// Built once by BuildPrefabs and handed to the Main object that BuildMain creates.
    /// </summary>
    GameObject audioPrefab;
    /// <summary>
    /// Base URL with no trailing slash, so BuildMain can append a path that begins with a slash.
    /// </summary>
    string server;

    /// <summary>
    /// Prints the screen after boot and again after each input line. Each line is echoed with a
    /// leading "&gt; ", so the transcript shows every command above its result. The loop ends when
    /// ReadLine returns null at end of input.
    /// </summary>
    public static void Main()
    {
        // GAME_DATA wins when set; otherwise the profile goes in a jump-game folder under the
        // user's local application data.
        string data = Environment.GetEnvironmentVariable("GAME_DATA")
            ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "jump-game");
        Host host = new Host();
        host.Boot(data, Environment.GetEnvironmentVariable("GAME_SERVER") ?? "http://127.0.0.1:8080");
        Console.WriteLine(host.Screen());
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            Console.WriteLine("> " + line);
            try
            {
                host.Step(line);
            }
            catch (Exception e)
            {
                // As the engine does: the script's exception is logged and the game goes on.
                Console.WriteLine("error: " + e.Message);
            }
            // The screen is printed even after a failed command, so the state left by the error
            // shows.
            Console.WriteLine(host.Screen());
        }
    }

    // Loads the first scene, whose Main loads MainScene, and runs the first frame.
    public void Boot(string dataPath, string server)
    {
        // CreateDirectory does nothing when the folder already exists, so an earlier profile is
        // kept. The folder exists before persistentDataPath points at it.
        Directory.CreateDirectory(dataPath);
        Application.persistentDataPath = dataPath;
        this.server = server.TrimEnd('/');
        BuildPrefabs();
        Application.levels = new[] { "Main", "MainScene" };
        // Maps scene names to builders: "Main" builds the Main object, and any other name builds
        // MainScene.
        Application.buildLevel = name => { if (name == "Main") BuildMain(); else BuildMainScene(); };
        Application.LoadLevel("Main");
        // The requested load is carried out here, not at a frame's end, so the first Frame already
        // finds Main.
        Application.LoadPendingLevel();
        Frame();
    }

    // One command, then a frame.
    public void Step(string command)
    {
        // Splits only at the first space: "type my name" gives the command "type" and the argument
        // "my name". A blank line gives words[0] == "", which falls to the unknown-command error.
        string[] words = command.Trim().Split(new[] { ' ' }, 2);
        string arg = words.Length > 1 ? words[1] : string.Empty;
        switch (words[0])
        {
            case "click":
                // The argument names the message that SendMessage delivers to the scripts on
                // UIManager's object.
                UIManager.instance.gameObject.SendMessage(arg);
                break;
            case "type":
                // Writes into the UILabel on the first child of the input field: the single Label
                // that Labelled gave it in BuildMainScene.
                UIManager.instance.Lable_InputField.transform.GetChild(0).GetComponent<UILabel>().text = arg;
                break;
            case "press":
                // down is true for exactly one frame's Update while held stays true afterwards, so
                // scripts see the press edge only once. The return skips the frame at the end of
                // Step.
                Input.down = Input.held = true;
                Frame();
                Input.down = false;
                return;
            case "release":
                Input.held = false;
                // up is true for one frame only, just as down is on a press.
                Input.up = true;
                Frame();
                Input.up = false;
                return;
            case "frames":
                // int.Parse throws on a missing or non-numeric count; zero or a negative count
                // runs no frame.
                for (int i = int.Parse(arg); i > 0; i--)
                {
                    Frame();
                }
                return;
            case "land":
                // DX: the pillar group stopped DX short of where it was going.
                GameObject zhuZi = GameObject.Find("zhuZi");
                // An empty argument means no shift. The number is parsed with the invariant
                // culture, so "1.5" works under any locale.
                zhuZi.transform.position = zhuZi.transform.position + new Vector3(arg == string.Empty ? 0 : float.Parse(arg, CultureInfo.InvariantCulture), 0, 0);
                // Picks the live pillar whose x is closest to the pet's. With the pet at x 0 and
                // pillars at 0 and 10, "land 2" moves them to 2 and 12 and lands on the one at 2.
                // This throws when there is no pet or no pillar, and Main reports it as an error.
                GameObject pillar = Live<MoveTrigger>().OrderBy(p => Math.Abs(p.transform.position.x - Pet().transform.position.x)).First().gameObject;
                Touch(pillar);
                break;
            case "fall":
                // Touches the first live GameOverTrigger, which BuildMainScene puts on the water.
                // Touch still requires the pet to be in the air.
                Touch(Live<GameOverTrigger>().First().gameObject);
                break;
            case "pick":
                // Live skips objects that are not active in hierarchy, so the trigger is found
                // only while RoleView and its parents are active.
                RoleShowTrigger trigger = Live<RoleShowTrigger>().FirstOrDefault();
                if (trigger == null)
                {
                    throw new InvalidOperationException("the role gallery is closed");
                }
                // Gallery scripts activated since the last frame get Start before they receive the
                // contact.
                StartNew();
                // A temporary object tagged with the argument stands for the role that enters the
                // trigger. Its Collider is what OnTriggerEnter receives, and the object is
                // destroyed right after.
                GameObject role = new GameObject("role " + arg);
                role.tag = arg;
                trigger.gameObject.SendMessage("OnTriggerEnter", role.AddComponent<Collider>());
                UnityEngine.Object.Destroy(role);
                break;
            default:
                throw new InvalidOperationException("unknown command: " + words[0]);
        }
        // Commands that break out of the switch get one frame here; press, release and frames
        // return early because they run their own frames.
        Frame();
    }

    // Start for what has not started, Update for every active script, the physics contacts, and
    // the level asked for at the end.
    public void Frame()
    {
        // Start runs first, so anything activated since the last frame gets Start before its first
        // Update.
        StartNew();
        // Behaviours returns a list taken before the loop, so scripts created during these Updates
        // wait for the next frame.
        foreach (MonoBehaviour behaviour in Behaviours().Where(started.Contains))
        {
            // Checked again for each behaviour, because an earlier Update in the same loop may
            // have deactivated or removed it.
            if (behaviour.gameObject.inScene && behaviour.gameObject.activeInHierarchy)
            {
                behaviour.Call("Update", null);
            }
        }
        GameObject zone = GameObject.Live().FirstOrDefault(go => go.tag == "Destory");
        // With no zone, nothing is sent. Otherwise every live DestroyTrigger at or left of the
        // zone's x gets the contact: with the zone at -15, a pillar at -15 gets it but one at
        // -14.9 does not.
        foreach (DestroyTrigger item in zone == null ? new List<DestroyTrigger>() : Live<DestroyTrigger>())
        {
            if (item.transform.position.x <= zone.transform.position.x)
            {
                item.gameObject.SendMessage("OnTriggerEnter2D", zone.GetComponent<Collider2D>());
            }
        }
        // A level requested during this frame loads at the frame's end. Its scripts get Start at
        // once, before the screen is printed.
        if (Application.LoadPendingLevel())
        {
            StartNew();
        }
    }

    // What the player sees: the active objects under UIManager with their texts, the sounds that
    // began since the last screen, and the playfield.
    public string Screen()
    {
        List<string> lines = new List<string>();
        // The sound list is cleared after printing, so each screen shows only the sounds that
        // began since the previous one.
        if (AudioSource.began.Count > 0)
        {
            lines.Add("sounds: " + string.Join(", ", AudioSource.began));
            AudioSource.began.Clear();
        }
        // Until MainScene is built there is no UIManager, and this part is skipped.
        if (UIManager.instance != null)
        {
            foreach (Transform child in Children(UIManager.instance.transform))
            {
                lines.Add("  " + Describe(child));
            }
        }
        // The status line appears only once the player object has a child. A positive vertical
        // velocity shows as jumping with its vector; anything else shows as standing. Apples are
        // counted by the name "Apple(Clone)", the name Unity gives a copy of the Apple prefab.
        GameObject pet = Pet();
        if (pet != null)
        {
            Rigidbody2D body = pet.GetComponent<Rigidbody2D>();
            string pillars = string.Join(", ", Live<MoveTrigger>().Select(p => p.transform.position.x.ToString(CultureInfo.InvariantCulture)));
            lines.Add("music " + (AudioManager.AudioBg.isPlaying ? "on" : "off")
                + " | pet " + pet.name + (body.velocity.y > 0 ? " jumping, pushed " + body.velocity : " standing")
                + " | pillars at x " + pillars + " | apples " + GameObject.Live().Count(go => go.name == "Apple(Clone)"));
        }
        return string.Join(Environment.NewLine, lines);
    }

    // The pet touches the object: the engine's contact, delivered once the pet is in the air.
    void Touch(GameObject target)
    {
        // Pet() must exist, or this throws.
        Rigidbody2D body = Pet().GetComponent<Rigidbody2D>();
        // A contact counts only while the pet moves up (velocity.y > 0); a standing or falling pet
        // is refused.
        if (body.velocity.y <= 0)
        {
            throw new InvalidOperationException("the pet is not in the air");
        }
        // With the velocity zeroed, a second land or fall without a new jump fails the check
        // above.
        body.velocity = new Vector2(0, 0);
        // A target activated since the last frame gets Start before it receives the contact.
        StartNew();
        target.SendMessage("OnCollisionEnter2D", new Collision2D(Pet()));
    }

    /// <summary>
    /// The pet is the first child of the object named player. This is null when there is no player
    /// or it has no child yet.
    /// </summary>
    static GameObject Pet()
    {
        GameObject player = GameObject.Find("player");
        return player == null || player.transform.childCount == 0 ? null : player.transform.GetChild(0).gameObject;
    }

    /// <summary>
    /// Start runs at most once per behaviour, and only while its object is in the scene and active
    /// in hierarchy. Inactive behaviours are left for a later call after they are activated.
    /// Behaviours created by these Start calls are not in the list and wait for the next call.
    /// </summary>
    void StartNew()
    {
        foreach (MonoBehaviour behaviour in Behaviours().Where(b => !started.Contains(b)))
        {
            if (behaviour.gameObject.inScene && behaviour.gameObject.activeInHierarchy && started.Add(behaviour))
            {
                behaviour.Call("Start", null);
            }
        }
    }

    /// <summary>
    /// Takes a list of the scripts on objects active in hierarchy. Because it is a list, callers'
    /// loops are not disturbed by objects created or destroyed while they run.
    /// </summary>
    static List<MonoBehaviour> Behaviours()
    {
        return GameObject.Live().Where(go => go.activeInHierarchy).SelectMany(go => go.GetComponents<MonoBehaviour>()).ToList();
    }

    /// <summary>
    /// Takes the first component of type T on each object active in hierarchy; objects without one
    /// are dropped. This is how closed panels drop out of commands.
    /// </summary>
    static List<T> Live<T>() where T : Component
    {
        return GameObject.Live().Where(go => go.activeInHierarchy).Select(go => go.GetComponent<T>()).Where(c => c != null).ToList();
    }

    /// <summary>
    /// Yields only children active in themselves, in child order. Describe recurses through these,
    /// so nothing below an inactive child is printed.
    /// </summary>
    static IEnumerable<Transform> Children(Transform parent)
    {
        return Enumerable.Range(0, parent.childCount).Select(parent.GetChild).Where(child => child.gameObject.activeSelf);
    }

    /// <summary>
    /// Builds text such as Score { "0" }. A child named Label shows only its text in quotes, and
    /// other names show as name: "text". A Label with empty text gives "", which the parent drops.
    /// Fill is shown, to two decimals, only when it is below 1.
    /// </summary>
    static string Describe(Transform t)
    {
        UILabel label = t.GetComponent<UILabel>();
        UISprite sprite = t.GetComponent<UISprite>();
        string text = t.name == "Label" ? string.Empty : t.name;
        if (label != null && (label.text != string.Empty || text != string.Empty))
        {
            text += (text == string.Empty ? string.Empty : ": ") + "\"" + label.text + "\"";
        }
        if (sprite != null && sprite.fillAmount < 1)
        {
            text += string.Format(CultureInfo.InvariantCulture, " (fill {0:0.00})", sprite.fillAmount);
        }
        List<string> inner = Children(t).Select(Describe).Where(s => s != string.Empty).ToList();
        return inner.Count == 0 ? text : text + " { " + string.Join(", ", inner) + " }";
    }

    /// <summary>
    /// The new object is parented first and then set active or inactive; by default it is active.
    /// </summary>
    static GameObject Child(GameObject parent, string name, bool active = true)
    {
        GameObject go = new GameObject(name);
        go.transform.parent = parent.transform;
        go.SetActive(active);
        return go;
    }

    /// <summary>
    /// Adds one child named Label per text, each with a UILabel holding that text in order. The
    /// parent's own state comes from active.
    /// </summary>
    static GameObject Labelled(GameObject parent, string name, bool active, params string[] texts)
    {
        GameObject go = Child(parent, name, active);
        foreach (string text in texts)
        {
            Child(go, "Label").AddComponent<UILabel>().text = text;
        }
        return go;
    }

    /// <summary>
    /// Gives a 2D collider whose bounds are width wide and 1 high.
    /// </summary>
    static void Box(GameObject go, float width)
    {
        go.AddComponent<Collider2D>().bounds.size = new Vector3(width, 1, 0);
    }

    /// <summary>
    /// Registers the prefabs the scenes load: the audio manager with four sources and six clips,
    /// six pets at Prefabs/Roles/0 to 5 tagged Player, the apple and the pillar.
    /// </summary>
    void BuildPrefabs()
    {
        audioPrefab = Resources.Add(new GameObject("AudioManager"));
        foreach (string name in new[] { "AudioByBgMusic", "AudioByDzMusic", "AudioWaterSplash", "AudioAppleEffect" })
        {
            Child(audioPrefab, name).AddComponent<AudioSource>();
        }
        audioPrefab.AddComponent<AudioManager>().ArrayAudioClip = new[] { "BgMusic", "Button", "Jump", "StepOnGrass", "WaterSplash", "CharacterSelect" }
            .Select(name => new AudioClip { name = name }).ToArray();
        for (int i = 0; i <= 5; i++)
        {
            GameObject pet = Resources.Add(new GameObject(i.ToString()), "Prefabs/Roles/" + i);
            pet.tag = "Player";
            pet.AddComponent<Animator>();
            pet.AddComponent<Rigidbody2D>();
            Box(pet, 1);
        }
        GameObject apple = Resources.Add(new GameObject("Apple"), "Prefabs/Apple");
        apple.AddComponent<DestroyTrigger>();
        Box(apple, 0.5f);
        // The pillar prefab gets the same Pillar setup as the two pillars placed in MainScene.
        Pillar(Resources.Add(new GameObject("zhuzi"), "Prefabs/zhuzi"));
    }

    static GameObject Pillar(GameObject pillar)
    {
        pillar.AddComponent<MoveTrigger>();
        pillar.AddComponent<DestroyTrigger>();
        Box(pillar, 2);
        return pillar;
    }

    void BuildMain()
    {
        // Main is built inactive and activated only at the end. In Unity, adding a script to an
        // active object runs its Awake at once, which here would come before the URLs below are
        // rewritten.
        GameObject main = new GameObject("Main");
        main.SetActive(false);
        main.AddComponent<Main>().GoAudioManager = audioPrefab;
        NetworkManager network = main.AddComponent<NetworkManager>();
        network.rankUrl = server + new Uri(network.rankUrl).PathAndQuery;
        network.checkOrderURL = server + new Uri(network.checkOrderURL).PathAndQuery;
        main.AddComponent<Facebook.Unity.Example.FaceBookSDK>();
        main.AddComponent<AnySDKCallBack>();
        main.AddComponent<TalkingDataSDK>();
        main.SetActive(true);
    }

    /// <summary>
    /// UIManager is added only after every child it looks up exists. Panels that start hidden are
    /// built inactive.
    /// </summary>
    void BuildMainScene()
    {
        GameObject root = new GameObject("UI Root");
        // JumpController's materials1 gets three materials.
        root.AddComponent<JumpController>().materials1 = new[] { new Material(), new Material(), new Material() };
        GameObject ui = Child(Child(root, "Camera"), "UIManager");
        Child(ui, "player");
        GameObject shop = Child(ui, "Panel_GouMai", false);
        shop.AddComponent<UIPanel>();
        Child(shop, "Button_GouMaiAppleExit").AddComponent<UIButton>();
        foreach (string count in new[] { "168", "288", "428" })
        {
            // Each buy button gets two labels, both empty.
            Labelled(shop, "Button_BuyApple_" + count, true, string.Empty, string.Empty).AddComponent<UIButton>();
        }
        Labelled(shop, "GouMaiChengGongDiBan", false, string.Empty).AddComponent<UITexture>();
        Child(shop, "GouMaiChengGongZheBan", false).AddComponent<UISprite>();
        Child(shop, "Button_GouMaiChengGongExit", false).AddComponent<UIButton>();

        Child(ui, "LOGO").AddComponent<UITexture>();
        Child(ui, "RoleViewDiBan", false).AddComponent<UITexture>();
        Labelled(ui, "PaiHangDiBan", false, string.Empty).AddComponent<UITexture>();
        Labelled(ui, "RoleGouMaiChengGongDiBan", false, string.Empty).AddComponent<UITexture>();
        GameObject gameOver = Child(ui, "GameOverDiBan", false);
        gameOver.AddComponent<UITexture>();
        foreach (string name in new[] { "GameOverTiShi", "GameOverScoreTiShi", "GameOverBestScoreTiShi", "GameOverScore", "GameOverBestScore" })
        {
            Child(gameOver, name).AddComponent<UILabel>();
        }
        Labelled(ui, "TiShi", false, string.Empty).AddComponent<UITexture>();
        Child(ui, "ZheBan").AddComponent<UISprite>();
        Child(ui, "Toggle_yinXiao").AddComponent<UIToggle>();
        foreach (string name in new[] { "StartGame", "Button_roleZhanShi", "Button_fenXiang", "Button_addApple", "Btn_achievement" })
        {
            Child(ui, name).AddComponent<UIButton>();
        }
        foreach (string name in new[] { "StartGameAgain", "Button_zhuJieMian", "Button_roleFanHui", "Button_paiHang", "Button_PaiHangExit", "RoleStartGame", "RoleGouMaiChengGongExit", "Button_InputFirldSave" })
        {
            Child(ui, name, false).AddComponent<UIButton>();
        }
        Labelled(ui, "RoleAppleGouMai", false, string.Empty).AddComponent<UIButton>();
        Labelled(ui, "RoleGouMai", false, string.Empty).AddComponent<UIButton>();
        Labelled(ui, "Score", true, "0").AddComponent<UISprite>();
        foreach (string name in new[] { "PaiHangZheBan", "RoleGouMaiChengGongZheBan" })
        {
            Child(ui, name, false).AddComponent<UISprite>();
        }
        Labelled(ui, "Lable_InputField", false, string.Empty).AddComponent<UISprite>();
        Child(ui, "RoleName", false).AddComponent<UILabel>();
        Child(ui, "RoleJieShao", false).AddComponent<UILabel>();
        Child(ui, "appleNum").AddComponent<UILabel>();
        GameObject gallery = Child(ui, "RoleView", false);
        gallery.AddComponent<UIScrollView>();
        Child(gallery, "RoleShowTrigger").AddComponent<RoleShowTrigger>();
        Child(ui, "Label_mingCi", false);
        // Both of these get eight empty labels each.
        Labelled(ui, "Label_mingCiNiCheng", false, Enumerable.Repeat(string.Empty, 8).ToArray());
        Labelled(ui, "Label_mingCiFenShu", false, Enumerable.Repeat(string.Empty, 8).ToArray());
        Labelled(ui, "Label_dangQianPaiMing", false, string.Empty);
        ui.AddComponent<UIManager>();

        // The playfield: pillars 10 apart under the pet, where the group's next move brings them.
        GameObject zhuZi = new GameObject("zhuZi");
        Pillar(Child(zhuZi, "pillar")).transform.localPosition = new Vector3(0, -3, 0);
        Pillar(Child(zhuZi, "pillar")).transform.localPosition = new Vector3(10, -3, 0);
        new GameObject("zhuZiPoint").transform.position = new Vector3(9, 0, 0);
        new GameObject("AppleiPoint");
        foreach (string name in new[] { "Quad", "yun", "shuiLiu" })
        {
            new GameObject(name).AddComponent<MeshRenderer>().material = new Material();
        }
        GameObject water = new GameObject("water");
        water.AddComponent<GameOverTrigger>();
        Box(water, 100);
        GameObject zone = new GameObject("Destory");
        zone.tag = "Destory";
        // The destroy zone sits at x -15; Frame sends its contact to each DestroyTrigger at or
        // left of that x.
        zone.transform.position = new Vector3(-15, 0, 0);
        Box(zone, 1);
    }
}
