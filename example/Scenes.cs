// The example's stand-ins for the game's scenes and prefabs: each builder makes what the Unity editor's
// scene held, the game's classes with their public fields set as in the Inspector; the scripts do the rest.
using System;
using Level.L1;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public static class Scenes
{
    /// <summary>
    /// Level labels; the label at position k belongs to build index k + 1, so EX, the sixth, is
    /// scene 6.
    /// </summary>
    static readonly string[] levels = { "0", "1", "2", "3", "4", "EX" };

    // Scene 0 is the menu; 1 to 6 are Level 0, 1, 2, 3, 4 and EX.
    public static void Register(bool phone)
    {
        Engine.Scenes[0] = Menu;
        for (var i = 1; i <= levels.Length; i++)
        {
            // A copy per pass, since the lambdas would otherwise share i, which ends at 7; each
            // builder would then get 7 and build the EX level.
            var index = i;
            // The builder runs at each load, so a level starts from fresh objects every time.
            Engine.Scenes[i] = () => Level(index, phone);
        }
    }

    /// <summary>
    /// The parent is set before localPosition, so x, y and z are local to it; an object under an
    /// asset is out of the scene too, so its components get no Awake when added.
    /// </summary>
    static T Add<T>(string name, GameObject parent, float x = 0, float y = 0, float z = 0) where T : Component
    {
        var g = new GameObject(name);
        if (parent != null)
            g.transform.SetParent(parent.transform);
        g.transform.localPosition = new Vector3(x, y, z);
        return g.AddComponent<T>();
    }

    static void Menu()
    {
        var menu = Add<UIMenu>("Menu", null);
        for (var i = 0; i < levels.Length; i++)
        {
            var index = i + 1;
            // Button LevelEX, at position 5, loads scene 6; the listener keeps the copied index
            // for the same reason as in Register.
            Add<Button>("Level" + levels[i], menu.gameObject).onClick.AddListener(() => menu.LoadScene(index));
        }

        Add<Button>("Exit", menu.gameObject).onClick.AddListener(menu.Exit);
        Add<BackgroundMove>("Background", null).speed = 100;
        var settings = Add<UISettings>("Settings", null);
        settings.sensitivity = Add<InputField>("Sensitivity", settings.gameObject);
        settings.sensitivity.text = "25";
        settings.levelSize = Add<InputField>("LevelSize", settings.gameObject);
        settings.levelSize.text = "100";
    }

    /// <summary>
    /// index is the build index, 1 to 6; the default branch builds EX for 6.
    /// </summary>
    static void Level(int index, bool phone)
    {
        new GameObject("Buildings");
        Add<EntityControl>("Entitys", null).count = 2;
        new GameObject("Objects");
        var level = new GameObject("Level");
        // One border prefab per load, shared by the level script and, in EX, by the exit.
        var border = Engine.Asset("Border");
        switch (index)
        {
            case 1:
                var l0 = level.AddComponent<CreateL0>();
                (l0.air, l0.wall, l0.border) = (Room("Air", index, Vector3.one), Wall(), border);
                break;
            case 2:
                var l1 = level.AddComponent<CreateL1>();
                (l1.main, l1.border) = (Room("Main", index, new Vector3(1, 1, 700)), border);
                break;
            case 3:
                var l2 = level.AddComponent<CreateL2>();
                (l2.pipelines, l2.border) = (Room("Pipelines", index, Vector3.one), border);
                break;
            case 4:
                var l3 = level.AddComponent<CreateL3>();
                (l3.main, l3.border) = (Room("Main", index, new Vector3(420, 1, 1)), border);
                break;
            case 5:
                level.AddComponent<CreateL4>().main = Room("Main", index, Vector3.one);
                break;
            default:
                var lex = level.AddComponent<CreateLEX>();
                (lex.part, lex.border) = (Room("Part", index, new Vector3(100, 1, 1)), border);
                // In EX the border is itself an exit to Level 0, at percent 100 with a trigger of
                // radius 20.
                Exit(border, index, 100, 20);
                break;
        }

        Object.Instantiate(Player(phone));
    }

    // A room spawns a creature and an item and holds an exit to the next level; its parts lie off
    // to one side of it, along an axis its scale leaves alone.
    static GameObject Room(string name, int index, Vector3 scale)
    {
        var room = Engine.Asset(name);
        // A scale with x of 1 gives side (0, 0, 1), any other x gives (1, 0, 0): with (420, 1, 1)
        // the items sit at local x 20 and the exit at x -30.
        var side = scale.x == 1 ? new Vector3(0, 0, 1) : new Vector3(1, 0, 0);
        var creatures = Add<EntityGenerate>("EntityGenerate", room);
        (creatures.smiler, creatures.percent) = (Smiler(), 30);
        var items = Add<ObjectGenerate>("ObjectGenerate", room, side.x * 20, 0, side.z * 20);
        (items.smiler, items.percent) = (Item(), 50);
        var exit = new GameObject("Exit");
        exit.transform.SetParent(room.transform);
        exit.transform.localPosition = side * -30;
        Exit(exit, index, 30, 2);
        // Set last, as a field, so the children keep their local positions and their world offsets
        // are multiplied by it: under (420, 1, 1) the item generator lies 8400 from the room along
        // x.
        room.transform.localScale = scale;
        return room;
    }

    static void Exit(GameObject exit, int index, int percent, float radius)
    {
        // The build index after this one, wrapping: Level 0 (index 1) leads to 2, EX (index 6) to
        // 1; show gets that level's label, so "0" for EX.
        var next = index % levels.Length + 1;
        var inOrOut = exit.AddComponent<InOrOut>();
        (inOrOut.targetLevel, inOrOut.percent, inOrOut.show) = (next, percent, levels[next - 1]);
        var trigger = exit.AddComponent<SphereCollider>();
        (trigger.isTrigger, trigger.radius) = (true, radius);
    }

    static GameObject Wall()
    {
        var wall = Engine.Asset("Wall");
        wall.AddComponent<Building>();
        wall.AddComponent<SphereCollider>().radius = 40;
        return wall;
    }

    // Creatures appear where their prefab stands.
    static GameObject Smiler()
    {
        var smiler = Engine.Asset("Smiler");
        smiler.transform.position = new Vector3(0, 0, 40);
        smiler.AddComponent<CharacterController>().radius = 1;
        var info = smiler.AddComponent<EntityInfo>();
        (info.viewRadius, info.attackRadius) = (60, 3);
        return smiler;
    }

    static GameObject Item()
    {
        var item = Engine.Asset("Item");
        item.tag = "Object";
        var info = item.AddComponent<ObjectInfo>();
        (info.id, info.objectName) = (0, "Water");
        // Its icon: no art, a blank sprite.
        info.icon = item.AddComponent<Image>();
        info.icon.sprite = new Sprite { name = "Water" };
        item.AddComponent<SphereCollider>().radius = 1;
        return item;
    }

    static GameObject Player(bool phone)
    {
        // Built anew at each level load as a prefab and copied into the scene by Level;
        // Instantiate maps fields that refer to the prefab or its parts onto the copy, so the
        // clone's PlayerInfo names the clone as its player.
        var player = Engine.Asset("Player");
        player.tag = "Player";
        var info = player.AddComponent<PlayerInfo>();
        (info.player, info.isPhone) = (player, phone);
        info.move = player.AddComponent<CharacterController>();
        info.move.radius = 1;
        var ui = info.ui;
        ui.camera = Add<Camera>("Camera", player, 0, 0.5f);
        // Engine.Step casts mouse clicks from the first live camera tagged MainCamera, so this tag
        // makes the clone's camera that one.
        ui.camera.tag = "MainCamera";
        ui.ui = Add<Canvas>("Status", player, 0, 1.5f, 3);
        ui.ui.renderMode = RenderMode.WorldSpace;
        ui.name = Add<Text>("Name", ui.ui.gameObject);
        ui.name.text = "Player";
        ui.time = Add<Text>("Time", ui.ui.gameObject, 0, -0.5f);
        var hud = Add<Canvas>("Hud", player).gameObject;
        hud.AddComponent<UI>();
        Add<Slider>("HP", hud, -300, 270);
        Add<Slider>("Muscle", hud, -300, 240);
        ui.move = Add<Image>("Move", Add<Image>("Stick", hud, -300, -200).gameObject);
        ui.bag = Add<Image>("Bag", hud, 300, -200);
        ui.run = Add<Button>("Run", hud, 300, -100);
        ui.run.onClick.AddListener(ui.run.gameObject.AddComponent<Run>().OnClick);
        // The slot is a separate prefab, not under the player, so Instantiate leaves it out of the
        // copy and the clone's field still refers to this prefab.
        ui.item = Slot();
        return player;
    }

    static GameObject Slot()
    {
        var slot = Engine.Asset("Slot");
        var item = slot.AddComponent<ObjectItem>();
        item.icon = slot.AddComponent<Image>();
        item.show = Add<Text>("Name", slot);
        slot.AddComponent<Button>().onClick.AddListener(item.Use);
        return slot;
    }
}
