using System;
using System.Reflection;
using GameLogical.GameEnitity;
using UnityEngine;
using Xunit;

// The game keeps its state in singletons: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from a fresh engine, fresh singletons and empty PlayerPrefs, and drives the
/// scene the example builds with frames and clicks.
/// </summary>
public abstract class GameTest
{
    protected const string Menu = "UI Root/Camera/MainUI/";
    protected const string Hud = "UI Root/Camera/Scense(Clone)/SceneUI(Clone)/";
    protected const string Gift = "UI Root/Camera/Gift";

    protected GameTest()
    {
        Fresh();
    }

    protected static void Fresh()
    {
        StandIn.Reset();
        PlayerPrefs.DeleteAll();
        foreach (Type type in typeof(GameDateMgr).Assembly.GetTypes())
            if (type.BaseType != null && type.BaseType.IsGenericType && type.BaseType.GetGenericTypeDefinition() == typeof(Singleton<>))
                type.BaseType.GetField("instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
    }

    // Port 1 on this machine refuses at once: no config server.
    protected static void StartGame(int configPort = 1)
    {
        MainScene.Build(configPort);
        Frames(3);
    }

    protected static void StartRace(int row)
    {
        StartGame();
        PlayRow(row);
    }

    // From the menu: a level row of the open chapter.
    protected static void PlayRow(int row)
    {
        Click(Menu + "MainButton/Star");
        Click(Menu + "Level/LevelList/" + row);
        Frames(2);
    }

    protected static void Frames(int n)
    {
        for (int i = 0; i < n; i++) StandIn.Step();
    }

    protected static bool Until(Func<bool> done, int maxFrames)
    {
        for (int i = 0; i < maxFrames && !done(); i++) StandIn.Step();
        return done();
    }

    protected static void Click(string path)
    {
        Assert.True(StandIn.Click(GameObject.Find(path)), "no click at " + path);
    }

    protected static string Text(string path) { return GameObject.Find(path).GetComponent<UILabel>().text; }
    protected static string Sprite(string path) { return GameObject.Find(path).GetComponent<UISprite>().spriteName; }
    protected static float Slider(string path) { return GameObject.Find(path).GetComponent<UISlider>().value; }
    protected static bool Shown(string path) { return GameObject.Find(path) != null; }

    // The gift panel's picture names the gift on show, or null when the panel is shut.
    protected static string GiftShown() { return Shown(Gift) ? Sprite(Gift + "/Contain") : null; }

    protected static GameDateMgr Data { get { return Singleton<GameDateMgr>.GetInstance(); } }
    internal static EnitityMgr Enitities { get { return Singleton<EnitityMgr>.GetInstance(); } }
    protected static CPlayer Player { get { return Enitities.GetPlayer(); } }
    protected static SceneManager Scene { get { return Singleton<UIManager>.GetInstance().sceneManager; } }

    // A pickup or hazard of that type dropped on the player's boat, met in the next physics step.
    protected static CProp DropOnBoat(int type)
    {
        PropData data = new PropData();
        data.m_Type = type;
        data.m_Position = Player.m_object.transform.localPosition;
        return (CProp)Enitities.CreateEnitity(EnitityType.ENITITY_TYPE_ITEM, data);
    }

    protected static CShoot Monster(int moudleId, Vector3 position, int aiType = 0)
    {
        ShootData data = new ShootData();
        data.moudleID = moudleId;
        data.isFront = true;
        data.AIType = aiType;
        data.m_Position = position;
        return (CShoot)Enitities.CreateEnitity(EnitityType.ENITITY_TYPE_SHOOT, data);
    }
}
