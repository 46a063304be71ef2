/*
 * Drives the game end to end through typed commands. Each test starts with Open, which seeds
 * UnityEngine.Random with 1, registers the desktop or phone scenes, opens scene 0 and runs one
 * frame; Play then passes command lines to Program.Run in order. Load adds a menu button press and
 * two frames, so a test starts inside a level. Assertions read the live objects by name through
 * Find, Children and Border, and read the player through Player. Every test reopens the engine,
 * and the assembly turns off parallel test runs, so tests share the static engine state only one
 * after another.
 */
using System;
using System.IO;
using System.Linq;
using Level.L1;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// What the game does, played through the example's scenes and commands as a user would type them.
public class PlayTests
{
    /// <summary>
    /// Indexed by scene minus one: buttons[0], "Level0", loads scene 1, and Load(6) presses
    /// "LevelEX"; the first test checks that Engine.Scene is i + 1 for each button.
    /// </summary>
    static readonly string[] buttons = { "Level0", "Level1", "Level2", "Level3", "Level4", "LevelEX" };

    static void Open(bool phone = false)
    {
        // Seeding before every reopening makes the random draws repeat from run to run, so the
        // counts and positions asserted below come out the same each time.
        UnityEngine.Random.InitState(1);
        Scenes.Register(phone);
        Engine.Open(0);
        // One frame runs before any command, so every test starts from a menu that has been
        // updated once.
        Play("frames 1");
    }

    static void Play(params string[] lines)
    {
        // Each line runs to completion before the next one starts, so the order of the arguments
        // is the order of play.
        foreach (var line in lines)
            Program.Run(line);
    }

    // Level 0 is scene 1; two frames lay it out and fill it.
    static void Load(int scene, bool phone = false)
    {
        Open(phone);
        Play("button " + buttons[scene - 1], "frames 2");
    }

    /// <summary>
    /// Read afresh on each use, so it follows the player into a newly loaded level.
    /// </summary>
    static PlayerInfo Player => All.players[0].GetComponent<PlayerInfo>();
    /// <summary>
    /// Enumerating a Transform yields its direct children in sibling order, which is the order
    /// asserted when positions are compared as sequences.
    /// </summary>
    static Transform[] Children(string name) => Find(name).Cast<Transform>().ToArray();
    static Transform Find(string name) => GameObject.Find(name).transform;
    /// <summary>
    /// Takes the last child, so the level tests expect each room's border or exit to be added after
    /// its other children.
    /// </summary>
    static Transform Border(GameObject room) => room.transform.GetChild(room.transform.childCount - 1);

    /// <summary>
    /// Each coordinate is rounded to one decimal before comparing, so 772.83 passes for 772.8 and
    /// 772.86 does not.
    /// </summary>
    static void At(float x, float y, float z, Transform t)
    {
        Assert.Equal(x, t.position.x, 1);
        Assert.Equal(y, t.position.y, 1);
        Assert.Equal(z, t.position.z, 1);
    }

    [Fact]
    public void MenuButtonsLoadTheirLevelsExitQuitsAndTheBackgroundTurns()
    {
        for (var i = 0; i < buttons.Length; i++)
        {
            Open();
            Play("button " + buttons[i]);
            Assert.Equal(i + 1, Engine.Scene);
        }

        Open();
        Play("button Exit");
        Assert.True(Engine.Quit);
        Open();
        var background = Find("Background");
        // At frame 760 the background is left of -1480, and the next frame moves it right, which
        // pins the moment it turns or jumps back.
        Play("frames 760");
        var x = background.position.x;
        Play("frames 1");
        Assert.True(x < -1480 && background.position.x > x);
    }

    [Fact]
    public void SettingsReachThePlayerAndTheLevelAndAnEmptyFieldKeepsItsLastValue()
    {
        var log = new StringWriter();
        // Standard error is captured so that a FormatException written there while reading the
        // empty field fails the test.
        Console.SetError(log);
        Open();
        // The first frame takes 40 and 150. The second frame sees an empty Sensitivity beside
        // LevelSize 50, and the 40 has to survive it.
        Play("type Sensitivity 40", "type LevelSize 150", "frames 1", "type Sensitivity", "type LevelSize 50",
            "frames 1", "button Level4", "frames 1");
        Assert.DoesNotContain("FormatException", log.ToString());
        Assert.Equal(40, Player.attribute.sensitivity);
        // The level size typed beside the empty field is kept all the same.
        Assert.Single(Children("Buildings"));
    }

    [Fact]
    public void EachLevelIsLaidOutAsItsCreateScriptSays()
    {
        Load(1);
        var cells = Children("Buildings");
        Assert.All(cells, c => Assert.InRange(c.position.x, -400, 500));
        // Cells reach x 500, but no wall stands on the far x or z edge at 500.
        Assert.DoesNotContain(cells, c => c.name.StartsWith("Wall") && (c.position.x == 500 || c.position.z == 500));
        Assert.Equal(38, Engine.Roots.Count(r => r.name.StartsWith("Border")));

        Load(2);
        // Level 1's four cells step 700 apart along z. Its start and end borders sit 350 beyond
        // the outer cells: 1400 + 350 = 1750 and -700 - 350 = -1050.
        Assert.Equal(new float[] { 1400, 700, 0, -700 }, Children("Buildings").Select(c => c.position.z));
        var l1 = GameObject.Find("Level").GetComponent<CreateL1>();
        At(0, 20, 1750, Border(l1.start));
        At(0, 20, -1050, Border(l1.end));

        Load(3);
        Assert.Equal(9, Children("Level").Count(c => c.name.StartsWith("Pipelines")));
        Assert.Equal(14, Children("Level").Count(c => c.name.StartsWith("Border")));

        Load(4);
        var l3 = GameObject.Find("Level").GetComponent<CreateL3>();
        Assert.Equal(new float[] { -840, -420, 0, 420 }, Children("Level").Select(c => c.position.x));
        // The offsets differ at each end: 239.4 before the first cell at -840 and 352.8 after the
        // last cell at 420.
        At(-1079.4f, 10, 0, Border(l3.start));
        At(772.8f, 10, 0, Border(l3.end));

        Load(5);
        Assert.Equal(new float[] { 0, 35 }, Children("Buildings").Select(c => c.position.y));

        Load(6);
        var parts = Engine.Roots.Where(r => r.name == "Part(Clone)").ToArray();
        // Fifty parts are spaced 100 apart, from 0 to 4900. The borders sit 50 outside the first
        // and last part, and only the last border is named as an exit.
        Assert.Equal(Enumerable.Range(0, 50).Select(i => i * 100f), parts.Select(p => p.position.x));
        At(-50, 15, 0, Border(parts[0].gameObject));
        Assert.Null(Border(parts[0].gameObject).GetComponent<InOrOut>());
        At(4950, 15, 0, Border(parts[49].gameObject));
        Assert.Equal("Exit Level 0", Border(parts[49].gameObject).name);
    }

    [Fact]
    public void ASurvivingExitLoadsItsLevelAndAFailedOneIsGone()
    {
        Load(1);
        // No plain "Exit" object remains; the surviving exit carries its level in its name.
        Assert.Null(GameObject.Find("Exit"));
        var exit = Find("Exit Level 1");
        // The player starts 5 beyond the exit on z, and ten frames holding S carry it onto the
        // exit, which loads scene 2.
        Player.transform.position = exit.position + new Vector3(0, 0, 5);
        Play("hold S 10");
        Assert.Equal(2, Engine.Scene);
    }

    [Fact]
    public void CreaturesSpawnUpToTheCapChaseThePlayerAndHurt()
    {
        Load(1);
        var creatures = Children("Entitys");
        Assert.Equal(2, creatures.Length);
        var far = Vector3.Distance(creatures[0].position, Player.transform.position);
        Play("frames 10");
        // In 10 frames the creature closes 4 units, 0.4 a frame.
        Assert.Equal(far - 4, Vector3.Distance(creatures[0].position, Player.transform.position), 1);
        Player.transform.position = creatures[0].position;
        Play("frames 50");
        Assert.Equal(80, Player.attribute.hp, 1);
    }

    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void AnItemUnderTheCursorOrATouchGoesInTheBagAndItsSlotHeals(bool phone)
    {
        Load(5, phone);
        var item = Children("Objects")[0];
        Player.transform.position = item.position - new Vector3(0, 0, 10);
        // The same screen point serves both inputs: a mouse click on the desktop, and on the phone
        // a one-frame touch that starts and ends there.
        Play(phone ? "touch 400 300 400 300 1" : "mouse 400 300", "frames 1");
        // Compares through UnityEngine.Object equality, which treats a destroyed object as null.
        Assert.True(item == null);
        Assert.Equal("Water", Find("Slot(Clone)").GetComponentInChildren<Text>().text);
        Assert.Equal("Water", Find("Slot(Clone)").GetComponent<Image>().sprite.name);
        // The hp is lowered to 30 first, so the rise to 80 shows that the slot was used.
        Player.attribute.hp = 30;
        Play("button Slot(Clone)");
        Assert.Equal(80, Player.attribute.hp, 1);
        Assert.Null(GameObject.Find("Slot(Clone)"));
        Assert.Null(Player.bag.GetItemIndex(0));
    }

    [Fact]
    public void KeysWalkAndRunWhileMuscleLastsAndADragTurnsTheView()
    {
        Load(5);
        var body = Player.transform;
        Play("hold W 50", "hold D 10", "hold W LeftShift 10");
        // Ten frames of D give x 10, so walking covers 1 unit a frame. The z of 65 is then 50
        // walked plus 15 run, so running covers 1.5 a frame.
        At(10, 0, 65, body);
        Player.attribute.muscle = 0;
        Play("hold W LeftShift 10");
        // With muscle at 0, shift no longer runs, and ten frames add only 10.
        Assert.Equal(75, body.position.z, 1);
        Play("drag 400 300 500 300 10");
        // A 100-pixel drag to the right turns the yaw by 50 degrees.
        Assert.Equal(50, body.localEulerAngles.y, 1);
        // A long drag down tilts the view no further than the head angle.
        Play("drag 400 300 400 0 10");
        Assert.Equal(50, body.localEulerAngles.x, 1);
    }

    [Fact]
    public void OnThePhoneTheStickWalksRunDoublesItAndARightDragTurns()
    {
        Load(5, true);
        var body = Player.transform;
        Play("touch 100 100 100 200 10");
        Assert.Equal(11, body.position.z, 1);
        // A finger held still off the stick's centre keeps walking.
        Play("touch 100 130 100 130 10");
        Assert.Equal(23, body.position.z, 1);
        // After Run, the same ten-frame push adds 22 where it first added 11.
        Play("button Run", "touch 100 100 100 200 10");
        Assert.Equal(45, body.position.z, 1);
        // A touch starting at x 500 is off the stick, so it turns the view: 100 pixels give 50
        // degrees, as on the desktop.
        Play("touch 500 300 600 300 10");
        Assert.Equal(50, body.localEulerAngles.y, 1);
        Play("touch 500 300 500 0 10");
        Assert.Equal(50, body.localEulerAngles.x, 1);
    }

    [Fact]
    public void TheStatusFollowsThePlayerAndHpZeroGoesToTheMenu()
    {
        Load(5);
        Player.transform.position = new Vector3(0, 0, -500);
        Player.attribute.muscle = 50;
        Play("frames 175");
        // 175 frames raise muscle from 50 to 53.5, which is 0.02 a frame.
        Assert.Equal(53.5f, Player.attribute.muscle, 1);
        Assert.Equal(Player.attribute.muscle, Find("Muscle").GetComponent<Slider>().value, 1);
        Assert.Equal(Player.attribute.hp, Find("HP").GetComponent<Slider>().value);
        Assert.Matches(@"^(Mon|Tues|Wed|Thur|Fri|Sat|Sun)\.0:0 3$", Find("Time").GetComponent<Text>().text);
        Play("drag 400 300 500 300 10");
        var status = Find("Status");
        // After the turn, the status panel's forward axis points at the camera within 1e-3, while
        // the HUD stays unrotated.
        Assert.True(Vector3.Distance((Find("Camera").position - status.position).normalized, status.forward) < 1e-3f);
        Assert.Equal(Vector3.zero, Find("Hud").rotation.eulerAngles);
        Player.attribute.hp = 0;
        Play("frames 1");
        Assert.Equal(0, Engine.Scene);
    }

    [Fact]
    public void TenClicksOnAWallRemoveIt()
    {
        Load(1);
        var wall = Children("Buildings").First(c => c.GetComponent<Building>() != null);
        Player.transform.position = wall.position - new Vector3(0, 0, 60);
        // Nine clicks leave the wall standing and the tenth removes it, so the count is exactly
        // ten.
        for (var i = 0; i < 9; i++)
            Play("click 400 300");
        Assert.False(wall == null);
        Play("click 400 300");
        Assert.True(wall == null);
    }

    // Settings and keys that reach the player and the level.
    [Fact]
    public void TheSensitivityTypedInSettingsTurnsTheViewAsFar()
    {
        float Yaw(string sensitivity)
        {
            Open();
            Play("type Sensitivity " + sensitivity, "frames 1", "button Level4", "drag 400 300 500 300 10");
            return Player.transform.localEulerAngles.y;
        }

        // Each call reopens the game, so the first turn is not carried over. Sensitivity 50 gives
        // twice the yaw of 25 for the same drag.
        Assert.Equal(2 * Yaw("25"), Yaw("50"), 1);
    }

    [Fact]
    public void TheLevelSizeInPercentIsNotCutBeforeItIsUsed()
    {
        Open();
        Play("type LevelSize 150", "frames 1", "button Level0", "frames 2");
        var cells = Children("Buildings");
        // At 150 percent the cells reach x 700 and z -600, beyond the -400 to 500 range seen for
        // Level 0 at the default size.
        Assert.Equal(700, cells.Max(c => c.position.x));
        Assert.Equal(-600, cells.Min(c => c.position.z));
        Open();
        Play("type LevelSize 50", "frames 1", "button Level1", "frames 2");
        // At 50 percent, Level 1 has 2 cells instead of its default 4.
        Assert.Equal(2, Children("Buildings").Length);
    }

    [Fact]
    public void SpaceLiftsThePlayerOffTheGround()
    {
        Load(5);
        Play("hold Space 1");
        // One frame of Space already lifts y above 0, the ground height.
        Assert.True(Player.transform.position.y > 0);
    }
}
