/*
 * Builds each scene Program plays, one GameObject per component through Add, and fills the
 * scripts' fields directly or, where the field isn't public, by reflection through Set. Each Build
 * method returns a plain holder class of references, so Program can click the buttons and read the
 * fields. Host.Step starts scripts in the order their objects were made, so the order of the Add
 * calls inside a Build method decides which script starts first. Buttons made with Wired call a
 * script method from their onClick list, the same path Host.Click triggers.
 */
using System.Reflection;
using TMPro;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// Builds each scene's objects and sets the scripts' fields as the editor would. Art is a blank
/// placeholder. The engine starts the scripts on the first Host.Step.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// Holds references only; nothing in it runs. Program reads and clicks through these fields.
    /// </summary>
    public class MainGame
    {
        public ButtonPress bank;
        public UpgradeButtoner upgrades;
        public Automation automation;
        public prestigeButtoner prestige;
        public ApplicationController fps;
        public UpgradeMenu menu;
        public Button vibrationOn, vibrationOff, fpsOn, fpsOff;
    }

    public class Race
    {
        public CodeyMove player;
        public PlayerHolding holding;
        public HoldingUI holdingUI;
        public CheckpointCounter counter;
        /// <summary>
        /// Fixed at three; BuildRace fills every slot, and the array length sets how many
        /// checkpoints are made.
        /// </summary>
        public checkpointCollision[] checkpoints = new checkpointCollision[3];
        public TriggerFinishLine finish;
        public itemBoxSpawner spawner;
        public ShellMovement shell;
        public GameObject[] obstacles = new GameObject[2];
        public NavMeshMovement racer;
        public ClonePrefab clone;
    }

    public class Level
    {
        public Jump body;
        public FallingLeaves leaves;
    }

    public class Effects
    {
        public GameObject effect;
        public CFX_AutoRotate spinner;
        public CFX_Demo_RandomDir randomDir;
        public CFX_Demo_RandomDirectionTranslate mover;
        public CFX_Demo_RotateCamera camera;
    }

    public class Dropdown
    {
        public TextMeshProUGUI text;
        public TMP_Dropdown withoutPlaceholder, withPlaceholder;
        public Button button;
    }

    /// <summary>
    /// The "NewScene". ButtonPress comes before ApplicationController and UpgradeButtoner before
    /// Automation: each pair shares a first-launch key, and the first to start takes that branch.
    /// </summary>
    public static MainGame BuildMainGame()
    {
        var scene = new MainGame();
        // Bank is made first, so its scripts start before every later object's in the same frame;
        // moving this Add below "Frame rate" would change which script takes the first-launch
        // branch.
        var bank = scene.bank = Add<ButtonPress>("Bank");
        bank.pre = ""; // the editor keeps an empty string, not null
        bank.counter = Add<Text>("Counter");
        bank.button = Add<Button>("Coin");
        bank.Slider = Add<Slider>("Vibration slider");

        var upgrades = scene.upgrades = Add<UpgradeButtoner>("Upgrades");
        // Upgrades, Automation and Prestige all share this one ButtonPress as buttonscr.
        upgrades.buttonscr = bank;
        for (int i = 1; i <= 5; i++)
        {
            var tier = Add<Button>("Upgrade " + i);
            // The numbered field names are built as strings, so Set must find upgradebutton1 to
            // upgradebutton5 and upgradebuttonobj1 to upgradebuttonobj5 on the script; a renamed
            // field makes GetField return null and building throws.
            Set(upgrades, "upgradebutton" + i, tier);
            Set(upgrades, "upgradebuttonobj" + i, tier.gameObject);
        }

        var automation = scene.automation = Add<Automation>("Automation");
        automation.buttonscr = bank;
        // Six automation tiers, each with a button and a price text, against five upgrade tiers.
        for (int i = 1; i <= 6; i++)
        {
            Set(automation, "upgradebutton" + i, Add<Button>("Automation " + i));
            Set(automation, "upgrade" + i + "price", Add<Text>("Automation price " + i));
        }

        var prestige = scene.prestige = Add<prestigeButtoner>("Prestige");
        prestige.buttonscr = bank;
        prestige.upgrade = upgrades;
        prestige.Automation = automation;
        prestige.resetbutton = Add<Button>("Prestige reset");
        prestige.silly = Add<Text>("Prestige rate");
        for (int i = 1; i <= 5; i++)
        {
            var tier = Add<Button>("Prestige " + i);
            Set(prestige, "prestigebutton" + i, tier);
            Set(prestige, "prestigebuttonobj" + i, tier.gameObject);
            // Tiers 3 to 5 are shown by the tier before them.
            tier.gameObject.SetActive(i <= 2);
        }

        // Made after Bank, which keeps ButtonPress ahead of ApplicationController in start order.
        scene.fps = Add<ApplicationController>("Frame rate");
        scene.fps.display_Text = Add<Text>("FPS");
        scene.fps.Slider = Add<Slider>("FPS slider");

        scene.menu = Add<UpgradeMenu>("Upgrade menu button");
        // The Button sits on the UpgradeMenu's own object, so clicking it needs that object
        // active.
        scene.menu.button = scene.menu.gameObject.AddComponent<Button>();
        scene.menu.menu = new GameObject("Upgrade menu");
        // Starts hidden; Program reads activeSelf after the menu button is clicked.
        scene.menu.menu.SetActive(false);

        // Each of these buttons calls the script method straight from onClick; nothing else in the
        // scene refers to them.
        scene.vibrationOn = Wired("Vibration on", bank.VibrationOn);
        scene.vibrationOff = Wired("Vibration off", bank.VibrationOff);
        scene.fpsOn = Wired("FPS on", scene.fps.fron);
        scene.fpsOff = Wired("FPS off", scene.fps.froff);
        return scene;
    }

    /// <summary>The scene that sends the player back to the main game.</summary>
    public static sendbacktomaingame BuildReturn()
    {
        var back = Add<sendbacktomaingame>("Return");
        back.sendback = back.gameObject.AddComponent<Button>();
        return back;
    }

    public static Race BuildRace()
    {
        var race = new Race();
        var player = new GameObject("Player") { tag = "Player" };
        player.AddComponent<Rigidbody>();
        player.AddComponent<Animator>();
        player.AddComponent<Collider>();
        race.player = player.AddComponent<CodeyMove>();
        race.holding = player.AddComponent<PlayerHolding>();

        race.holdingUI = Add<HoldingUI>("Holding UI");
        race.holdingUI.collectible = Add<Image>("Held item");
        race.holdingUI.collectibleSource = new[] { new Sprite { name = "Shell" }, new Sprite { name = "Banana" }, new Sprite { name = "Boost" } };
        race.holdingUI.showSprite = race.holdingUI.collectible.gameObject;

        race.counter = Add<CheckpointCounter>("Checkpoint counter");
        for (int i = 0; i < race.checkpoints.Length; i++)
        {
            // Checkpoints stand 40 apart along Z: i = 0, 1, 2 gives z = 40, 80 and 120. All share
            // one counter.
            var checkpoint = new GameObject("Checkpoint " + (i + 1)) { tag = "checkpoint" };
            checkpoint.transform.position = new Vector3(0, 0, 40 * (i + 1));
            race.checkpoints[i] = checkpoint.AddComponent<checkpointCollision>();
            race.checkpoints[i].count = race.counter;
        }
        race.finish = Add<TriggerFinishLine>("Finish line");
        race.finish.checkpointTracker = race.counter;

        // The item box is a prefab: an asset kept out of play, cloned by the spawner.
        var itemBox = new GameObject("Item box");
        itemBox.AddComponent<itemBoxFeatures>();
        // Inactive, so Host.Step never sends it Awake, Start or Update; only its copies take part.
        itemBox.SetActive(false);
        race.spawner = Add<itemBoxSpawner>("Item box spawner");
        // Program prints the clones' positions, which come from this position and these settings.
        race.spawner.transform.position = new Vector3(-4, 1, 20);
        race.spawner.itemBox = itemBox;
        race.spawner.numberOfBoxes = 3;
        race.spawner.modifyXPosition = 4;

        race.shell = Add<ShellMovement>("Shell");
        race.shell.gameObject.AddComponent<Collider>();
        // Starts at (0, 0.5, 5), near the start line and well short of the obstacles.
        race.shell.transform.position = new Vector3(0, 0.5f, 5);
        for (int i = 0; i < race.obstacles.Length; i++)
        {
            race.obstacles[i] = new GameObject("Obstacle " + (i + 1)) { tag = "ob" };
            race.obstacles[i].AddComponent<Collider>();
            // x = 6i - 3 puts the two obstacles at x = -3 and x = 3, both at z = 60.
            race.obstacles[i].transform.position = new Vector3(6 * i - 3, 0, 60);
        }

        var racer = new GameObject("AI racer");
        // The agent sits on the same object as NavMeshMovement, so a component lookup on that
        // object finds it.
        racer.AddComponent<NavMeshAgent>();
        race.racer = racer.AddComponent<NavMeshMovement>();

        var cloned = new GameObject("Cloned prefab");
        cloned.AddComponent<MeshRenderer>();
        race.clone = cloned.AddComponent<ClonePrefab>();
        // Two named textures, so Program can print which one the MeshRenderer's material ended up
        // with.
        race.clone.textures = new[] { new Texture { name = "Red" }, new Texture { name = "Blue" } };
        race.clone.collect = 1;
        return race;
    }

    public static Level BuildLevel()
    {
        var level = new Level();
        var body = new GameObject("Body");
        body.AddComponent<Rigidbody2D>();
        level.body = body.AddComponent<Jump>();
        level.leaves = Add<FallingLeaves>("Tree");
        // LeafParticle is the object, not the ParticleSystem; the system starts not playing, and
        // Program reads isPlaying after the collision message.
        level.leaves.LeafParticle = Add<ParticleSystem>("Leaves").gameObject;
        return level;
    }

    public static Effects BuildEffects()
    {
        var scene = new Effects();
        scene.effect = new GameObject("Looped effect");
        // The effect plays on awake.
        scene.effect.AddComponent<ParticleSystem>().Play();
        // All three scripts share the effect's object and its ParticleSystem.
        scene.effect.AddComponent<CFX_AutoStopLoopedEffect>();
        scene.effect.AddComponent<CFX_Demo_Translate>();
        scene.effect.AddComponent<CFX_AutoDestructShuriken>();

        scene.spinner = Add<CFX_AutoRotate>("Spinner");
        scene.spinner.rotation = new Vector3(0, 90, 0);
        scene.randomDir = Add<CFX_Demo_RandomDir>("Random direction");
        scene.mover = Add<CFX_Demo_RandomDirectionTranslate>("Random mover");

        scene.camera = Add<CFX_Demo_RotateCamera>("Camera");
        // The camera starts 10 units back and 2 up; Program prints its position as frames pass.
        scene.camera.transform.position = new Vector3(0, 2, -10);
        scene.camera.rotationCenter = new GameObject("Centre").transform;
        return scene;
    }

    public static Dropdown BuildDropdown()
    {
        var scene = new Dropdown();
        var sample = Add<DropdownSample>("Dropdown sample");
        // The assignment inside the argument stores the component in the holder and hands the same
        // value to Set.
        Set(sample, "text", scene.text = Add<TextMeshProUGUI>("Selection"));
        Set(sample, "dropdownWithoutPlaceholder", scene.withoutPlaceholder = Add<TMP_Dropdown>("Dropdown"));
        Set(sample, "dropdownWithPlaceholder", scene.withPlaceholder = Add<TMP_Dropdown>("Dropdown with placeholder"));
        // A dropdown with a placeholder starts with no selection.
        scene.withPlaceholder.value = -1;
        scene.button = Wired("Submit", sample.OnButtonClick);
        return scene;
    }

    /// <summary>
    /// Every call makes a new GameObject, so each component gets its own object, named for what
    /// Program prints.
    /// </summary>
    static T Add<T>(string name) where T : Component, new() => new GameObject(name).AddComponent<T>();

    /// <summary>A Button whose OnClick list calls the given method.</summary>
    static Button Wired(string name, UnityAction call)
    {
        // Host.Click invokes onClick only while the button is interactable and its object active.
        var button = Add<Button>(name);
        button.onClick.AddListener(call);
        return button;
    }

    /// <summary>Sets a serialized field, public or private, as the editor does.</summary>
    static void Set(object script, string field, object value) =>
        script.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(script, value);
}
