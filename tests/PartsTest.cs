/*
 * Exercises the game's smaller pieces one at a time through xunit facts built on GameTest: the
 * event manager's listener fan-out and delayed messages, the bullet and prop entity lifecycles,
 * scenery scripts driven frame by frame, SDK and UI calls, the csvReader table parser for each
 * CsvType, and the double-gold purchase. Most facts drive the game with Frames, Until, Click and
 * StandIn input, then assert on scene paths, on the Enitities lists and on Data's static fields.
 * Until returns whether its condition came true within the given number of frames.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using common;
using GameEvent;
using GameLogical;
using GameLogical.GameEnitity;
using GameLogical.GameEnitity.AI;
using UnityEngine;
using Xunit;

// The parts under the menu and the race: events, bullets, props, scenery scripts, SDK calls, the
// tables, and double gold.
public class PartsTest : GameTest
{
    /// <summary>
    /// Records every message in arrival order, so a fact can compare the exact sequence with
    /// Assert.Equal and catch a repeated delivery.
    /// </summary>
    class Listener : IEvent
    {
        public List<EventMessageBase> got = new List<EventMessageBase>();
        public void OnMessage(EventMessageBase message) { got.Add(message); }
    }

    [Fact]
    public void EventManagerTellsEveryListenerAndFiresADelayedMessageOnce()
    {
        EventMgr events = Singleton<EventMgr>.GetInstance();
        Listener first = new Listener(), second = new Listener();
        // Both listeners are registered before the first message; Single() then fails if either
        // one gets it twice or not at all.
        events.AddLinsener(first);
        events.AddLinsener(second);
        EventMessageBase now = new PropDestroyMessage();
        events.OnEventMgr(now);
        Assert.Same(now, first.got.Single());
        Assert.Same(now, second.got.Single());

        // 0.05 s runs out on the third frame of 0.02 s.
        EventMessageBase delayed = new ShootCutMessage();
        events.AddTimeEvent(0.05f, delayed);
        events.UpdateEvent();
        events.UpdateEvent();
        // After two updates 0.04 s have passed, short of 0.05, so only the immediate message has
        // arrived.
        Assert.Single(first.got);
        events.UpdateEvent();
        // The fourth update runs past the deadline; the final equality fails if the delayed
        // message is delivered a second time.
        events.UpdateEvent();
        Assert.Equal(new[] { now, delayed }, first.got);
        Assert.Equal(new[] { now, delayed }, second.got);
    }

    [Fact]
    public void BulletFliesFromItsShooterAndIsReleasedOutsideThePlayArea()
    {
        StartRace(1);
        CShoot shooter = Monster(2, new Vector3(0, 300, 0));
        BulletData data = new BulletData();
        data.m_Shoot = shooter;
        data.srcPos = shooter.m_object.transform.position;
        data.direct = new Vector3(0, 1, 0);
        // CreateEnitity returns the base entity, and the cast holds because the bullet type yields
        // a CBullet.
        CBullet bullet = (CBullet)Enitities.CreateEnitity(EnitityType.ENITITY_TYPE_BULLET, data);
        // Bullets are parented under an object named BulletList and take their data id as the
        // GameObject name.
        Assert.Equal("BulletList", bullet.m_object.transform.parent.name);
        Assert.Equal(data.id, bullet.m_object.name);
        Assert.Contains(bullet, Enitities.GetBulletList());

        Frames(1);
        Vector3 flown = bullet.m_object.transform.position - shooter.m_object.transform.position;
        // One 0.02 s frame at 0.6 units a second moves the bullet 0.012 along its direction (0, 1,
        // 0), so x stays 0.
        Assert.Equal(0.6f * 0.02f, flown.y, 4);
        Assert.Equal(0, flown.x, 4);
        // Polls up to 100 frames for the bullet to leave the list once it has flown out of the
        // play area.
        Assert.True(Until(() => !Enitities.GetBulletList().Contains(bullet), 100));
        Assert.DoesNotContain(bullet, Enitities.GetCreateList());
        // Unity's overloaded == reports a destroyed GameObject as null, so this checks the object
        // was destroyed, not just dropped from the list.
        Assert.True(bullet.m_object == null);
        Assert.Empty(StandIn.Exceptions);
    }

    [Fact]
    public void PropStatesScrollThePropThenReleaseItOnDestroy()
    {
        StartRace(1);
        PropData data = new PropData();
        data.m_Type = 3;
        data.m_Position = new Vector3(200, 300, 0);
        CProp prop = (CProp)Enitities.CreateEnitity(EnitityType.ENITITY_TYPE_ITEM, data);
        // A new prop starts in PropCreatState and is named type, "prop", then id, e.g. "3prop"
        // plus the id for type 3.
        Assert.IsType<PropCreatState>(prop.m_stateMachine.GetState());
        Assert.Equal("3prop" + data.id, prop.m_object.name);
        Frames(1);
        // One frame moves the prop down by Data.deltaDis, the same step the scenery scrolls by.
        Assert.Equal(300 - Data.deltaDis, prop.m_object.transform.localPosition.y, 3);

        // The GameObject is held separately so its destruction can be checked after the prop has
        // been released.
        GameObject shown = prop.m_object;
        // The destroy message takes the prop out of both lists at once, before any frame runs; the
        // object itself is gone only after the next frame.
        prop.OnMessage(new PropDestroyMessage());
        Assert.DoesNotContain(prop, Enitities.GetPropsList());
        Assert.DoesNotContain(prop, Enitities.GetCreateList());
        Frames(1);
        Assert.True(shown == null);
    }

    [Fact]
    public void SceneryScriptsScrollDriftCoolDownFollowAndDestroy()
    {
        // The camera is tagged MainCamera so scripts that look up Camera.main find it.
        GameObject camera = StandIn.Placeholder(new GameObject("Camera"));
        camera.tag = "MainCamera";
        camera.AddComponent<Camera>().orthographicSize = 1;

        // Four strips scroll a unit a frame, wrap, and take scenery on the strip that comes next.
        GameObject strips = StandIn.Placeholder(new GameObject("Scences"));
        strips.AddComponent<Scences>();
        Frames(1);
        Assert.Equal(-1, strips.transform.Find("4").localPosition.y);
        // One unit above the wrap point: the next frame's step reaches -1140, and the strip is
        // expected to land at 1140.
        strips.transform.Find("1").localPosition = new Vector3(0, -1139, 0);
        Frames(1);
        Assert.Equal(1140, strips.transform.Find("1").localPosition.y);
        // Scenery arrives on strip 4's List within 110 frames, as two children whose names start
        // with "object".
        Assert.True(Until(() => strips.transform.Find("4/List").childCount == 2, 110));
        Assert.StartsWith("object", strips.transform.Find("4/List").GetChild(0).name);

        GameObject swimmer = new GameObject("Swimmer");
        swimmer.AddComponent<Swimmer>();
        // Three frames leave the swimmer at x -6, a drift of 2 to the left each frame.
        Frames(3);
        Assert.Equal(-6, swimmer.transform.localPosition.x);

        GameObject button = StandIn.Placeholder(new GameObject("SpeedUp"));
        GoCD cd = button.transform.Find("Sprite").gameObject.AddComponent<GoCD>();
        // inist starts the cooldown by disabling the button's BoxCollider, and the sprite's fill
        // then shrinks as frames run.
        cd.inist();
        Assert.False(button.GetComponent<BoxCollider>().enabled);
        // 75 frames of 0.02 s are 1.5 s and leave half the fill, so the cooldown lasts 3 s; 75 +
        // 76 = 151 frames pass it and re-enable the collider.
        Frames(75);
        Assert.Equal(0.5f, cd.GetComponent<UISprite>().fillAmount, 2);
        Frames(76);
        Assert.Equal(0, cd.GetComponent<UISprite>().fillAmount);
        Assert.True(button.GetComponent<BoxCollider>().enabled);

        // test steps 0.1 toward the touch's x, and stops within 0.1 of it.
        GameObject follower = new GameObject("test");
        follower.AddComponent<test>();
        StandIn.Touch(new Vector2(600, 480), TouchPhase.Began);
        Frames(1);
        Assert.Equal(0.1f, follower.transform.position.x, 4);
        StandIn.Mouse(new Vector3(600, 480, 0), true);
        // Ten more steps of 0.1 would reach 1.1, so 0.5 is where the stepping stops.
        Frames(10);
        Assert.Equal(0.5f, follower.transform.position.x, 4);
        // The mouse is released so later frames see no held input.
        StandIn.Mouse(Vector3.zero, false);

        GameObject effect = new GameObject("cut");
        effect.AddComponent<DestroySelf>().Destroy();
        Frames(1);
        Assert.True(effect == null);
    }

    [Fact]
    public void SdkAndUiCallsReachThePhoneAndTheScene()
    {
        StandIn.UserId = "u-7";
        StandIn.CpId = "cp-3";
        try
        {
            StartRace(1);
            Assert.Equal("u-7", SDKMgr.ME.SendGetUserID());
            Assert.Equal("cp-3", SDKMgr.ME.SendGetCPID());
        }
        finally
        {
            StandIn.UserId = StandIn.CpId = "";
        }
        Data.userId = "u-7";
        // ReSetId copies Data.userId into the main screen's id label.
        Singleton<UIManager>.GetInstance().ReSetId();
        Assert.Equal("u-7", Text("UI Root/Camera/Main/id"));

        // Panel 3 both records Data.GiftID and shows sprite "04" in its contain slot.
        SDKMgr.ME.SDKPanelShow(3);
        Assert.Equal(3, Data.GiftID);
        Assert.Equal("04", Sprite("UI Root/Camera/3/contain"));

        // Waits for the race's first monster boat, which the freeze callback acts on.
        Assert.True(Until(() => Enitities.GetShootyList().Count == 1, 100));
        CShoot monster = Enitities.GetShootyList()[0];
        // The freeze callback stops the monster from shooting and shows the Freeze icon on panel
        // 1's gun.
        Scene.CallBackFreezeSendMessage(0);
        Assert.False(monster.m_data.canShoot);
        Assert.True(Shown("UI Root/Camera/1/Gun/Freeze"));
    }

    [Fact]
    public void CsvReaderReadsEveryTableTypeAndSkipsARepeatedId()
    {
        // What csvReader writes is JSON with a trailing comma; whole numbers fill int fields.
        string boats = "id,name,pull\r\n1,青龙,20\r\n1,重复,30\r\n2,赤龙,35.5\r\n";
        TextAsset asset = new TextAsset(boats);
        TextAsset finished = null;
        csvReader reader = new csvReader();
        StringWriter log = new StringWriter();
        TextWriter console = Console.Out;
        // Console output is captured so the duplicate-id warning can be asserted; finally restores
        // it even if Init throws.
        Console.SetOut(log);
        try
        {
            // The callback is handed the asset passed as the last argument once the table is read.
            reader.Init(boats, CsvType.CSV_TYPE_BOAT, a => finished = a, asset);
        }
        finally
        {
            Console.SetOut(console);
        }
        Assert.Same(asset, finished);
        Assert.Contains("boat moudle data have same id:1", log.ToString());
        // The repeated id 1 keeps its first row ("青龙", pull 20), so two entries remain.
        Assert.Equal(2, reader.dataDic.Count);
        Assert.Equal("青龙", ((BoatMoudleData)reader.dataDic[1]).name);
        Assert.Equal(20, ((BoatMoudleData)reader.dataDic[1]).pull);
        // 35.5 is not a whole number, so the int field pull stays 0 for id 2.
        Assert.Equal(0, ((BoatMoudleData)reader.dataDic[2]).pull);

        // Each entry is a table type, a header line plus one row with id 3, and a check on the
        // parsed record for that id.
        var tables = new (CsvType type, string text, Func<object, bool> read)[]
        {
            (CsvType.CSV_TYPE_PLAYER, "id,professionName\r\n3,渔夫\r\n", r => ((PlayerMoudleData)r).professionName == "渔夫"),
            (CsvType.CSV_TYPE_RESOUCE, "ID,path\r\n3,Prefab/Boom\r\n", r => ((ResourceMoudleData)r).path == "Prefab/Boom"),
            (CsvType.CSV_TYPE_DICTIONARY, "id,str\r\n3,你好\r\n", r => ((DictionaryData)r).str == "你好"),
            // A list field may hold one id with no separator.
            (CsvType.CSV_TYPE_SKILL, "id,effectID,buffer,buffRate\r\n3,1#2#,4,50\r\n", r => ((SkillMoudleData)r).effectID.SequenceEqual(new[] { 1, 2 }) && ((SkillMoudleData)r).buffRate[0] == 50),
            (CsvType.CSV_TYPE_ITEM, "id,buffType\r\n3,2\r\n", r => ((ItemMoudleData)r).buffType == 2),
            (CsvType.CSV_TYPE_LEVEL, "id,Length,OtherIds\r\n3,90,7#8#\r\n", r => ((LevelMoudleData)r).otherIds.SequenceEqual(new[] { 7, 8 })),
            (CsvType.CSV_TYPE_PAY, "id,name\r\n3,首充\r\n", r => ((PayMoudleData)r).name == "首充"),
            (CsvType.CSV_TYPE_OTHER, "id,distance\r\n3,40\r\n", r => ((OthersMoudleData)r).distance == 40),
            (CsvType.CSV_TYPE_MONSTER, "id,attack\r\n3,9\r\n", r => ((MonsterMoudleData)r).attack == 9),
            // Lines may end in LF alone.
            (CsvType.CSV_TYPE_CHAPTER, "id,LevelIds\n3,9\n", r => ((ChapterMoudleData)r).levelIds.Single() == 9),
            (CsvType.CSV_TYPE_SHOP, "id,price\r\n3,6\r\n", r => ((ShopMoudleData)r).price == 6),
        };
        foreach (var table in tables)
        {
            csvReader read = new csvReader();
            // The shop table goes through InitAync, the others through Init with no callback;
            // either way dataDic must already hold id 3 when the check runs.
            if (table.type == CsvType.CSV_TYPE_SHOP) read.InitAync(table.text, table.type);
            else read.Init(table.text, table.type);
            // The type name is the failure message, naming the table that was misread.
            Assert.True(table.read(read.dataDic[3]), table.type.ToString());
        }
    }

    [Fact]
    public void DoubleGoldIsOffUntilBoughtThenDoublesTheCoins()
    {
        StartGame();
        Data.Allmoney += 100;
        // Before purchase the setter adds 100 as 100, from a start of 0.
        Assert.Equal(100, Data.Allmoney);
        Click(Menu + "MainButton/Shop");
        Assert.False(Shown(Menu + "Shop/ItemList/6/Over"));
        Click(Menu + "Shop/ItemList/6/Get");
        // The SDK's "success" answer completes the purchase clicked on shop item 6.
        SDKMgr.ME.OnSDKMessage("success");
        Assert.True(Data.isDoubleGold);
        // The setter doubles what is added, and takes what is spent once.
        Data.Allmoney += 100;
        Assert.Equal(100 + 100 * 2, Data.Allmoney);
        Data.Allmoney -= 50;
        // 300 - 50 = 250; spending is not doubled.
        Assert.Equal(250, Data.Allmoney);
        Click(Menu + "Shop/Back");
        Click(Menu + "MainButton/Shop");
        Assert.True(Shown(Menu + "Shop/ItemList/6/Over"));
        // Once bought, item 6 shows Over, and StandIn.Click returns false for its Get button, so
        // it can't be bought again.
        Assert.False(StandIn.Click(GameObject.Find(Menu + "Shop/ItemList/6/Get")));
    }
}
