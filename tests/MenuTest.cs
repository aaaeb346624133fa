using System;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using common;
using GameLogical;
using UnityEngine;
using Xunit;

// The main menu.
public class MenuTest : GameTest
{
    [Fact]
    public void StartShowsTheMenuAndLoadsTheTables()
    {
        StandIn.Music = false;
        try
        {
            StartGame();
        }
        finally
        {
            StandIn.Music = true;
        }
        Assert.Equal("0", Text(Menu + "RightTop/Money"));
        Assert.Equal("50", Text(Menu + "RightTop/Blood"));
        Assert.Matches("^00[1-5]$", GiftShown());
        Assert.True(Shown(Menu + "MainButton"));
        Assert.Equal(1, Camera.main.orthographicSize);
        Assert.True(Camera.main.GetComponent<AudioSource>().isPlaying);
        Assert.Equal(0f, PlayerPrefs.GetFloat("Music", 1));
        Assert.Equal(0f, PlayerPrefs.GetFloat("Sound", 1));

        fileMgr files = Singleton<fileMgr>.GetInstance();
        Assert.Equal("青龙", ((BoatMoudleData)files.GetData(1, CsvType.CSV_TYPE_BOAT)).name);
        Assert.Equal(4, ((BoatMoudleData)files.GetData(1, CsvType.CSV_TYPE_BOAT)).manbers);
        Assert.Equal(1, ((ItemMoudleData)files.GetData(106, CsvType.CSV_TYPE_ITEM)).buffType);
        Assert.Equal(new[] { 1, 2, 3 }, ((LevelMoudleData)files.GetData(1, CsvType.CSV_TYPE_LEVEL)).otherIds);
        Assert.Equal(new[] { 4, 5 }, ((ChapterMoudleData)files.GetData(2, CsvType.CSV_TYPE_CHAPTER)).levelIds);
        Assert.Equal(150, ((OthersMoudleData)files.GetData(2, CsvType.CSV_TYPE_OTHER)).xAxes);
        Assert.Equal(5, ((MonsterMoudleData)files.GetData(1, CsvType.CSV_TYPE_MONSTER)).attack);
        Assert.Equal(13, ((ShopMoudleData)files.GetData(13, CsvType.CSV_TYPE_SHOP)).id);
        Assert.Null(files.GetData(99, CsvType.CSV_TYPE_BOAT));
        Assert.Null(files.GetData(1, CsvType.CSV_TYPE_SKILL));
        Assert.Empty(StandIn.Exceptions);
    }

    [Fact]
    public void StartFetchesTheConfigNumberFromTheServerSetting()
    {
        using (HttpListener server = new HttpListener())
        {
            int port = 40000 + Environment.ProcessId % 20000;
            server.Prefixes.Add("http://127.0.0.1:" + port + "/");
            server.Start();
            string body = "42";
            int asked = 0;
            Thread serve = new Thread(() =>
            {
                while (server.IsListening)
                {
                    HttpListenerContext context;
                    try { context = server.GetContext(); } catch (HttpListenerException) { return; }
                    if (context.Request.Url.AbsolutePath == "/config.txt") Interlocked.Increment(ref asked);
                    byte[] bytes = Encoding.UTF8.GetBytes(body);
                    context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                    context.Response.Close();
                }
            });
            serve.IsBackground = true;
            serve.Start();

            StartGame(port);
            Assert.True(Until(() => asked == 1, 200));
            Frames(5);
            Assert.Empty(StandIn.Exceptions);

            // A non-number ends the coroutine with its error; the game goes on.
            body = "not a number";
            Fresh();
            MainScene.Build(port);
            Assert.True(Until(() => StandIn.Exceptions.Count > 0, 200));
            Assert.IsType<FormatException>(StandIn.Exceptions.Single());
            Click(Menu + "MainButton/Star");
            Assert.Equal("1", Text(Menu + "Level/LevelList/1/Level"));
            server.Stop();
        }
    }

    [Fact]
    public void LevelSelectShowsChaptersLevelsAndTheLockRule()
    {
        StartGame();
        PlayerPrefs.SetString("levelList", "210,");
        Click(Menu + "MainButton/Star");
        Assert.False(Shown(Menu + "MainButton"));
        Assert.Equal("2", Text(Menu + "Level/ChapterList/2/Chapter"));
        Assert.False(Shown(Menu + "Level/ChapterList/1/Lock"));
        Assert.True(Shown(Menu + "Level/ChapterList/2/Lock"));
        Assert.Equal("3", Text(Menu + "Level/LevelList/3/Level"));
        Assert.Equal("42", Text(Menu + "Level/LevelList/3/Score"));
        Assert.Equal("420", Text(Menu + "Level/LevelList/3/Money"));
        Assert.Equal(new[] { "sing", "sing", "sing2" }, new[] { 1, 2, 3 }.Select(s => Sprite(Menu + "Level/LevelList/1/Star" + s)));
        Assert.Equal("sing", Sprite(Menu + "Level/LevelList/2/Star1"));
        Assert.Equal("sing2", Sprite(Menu + "Level/LevelList/2/Star2"));

        // Chapter 3 is locked behind chapter 2, which is locked too: it says why.
        Click(Menu + "Level/ChapterList/3");
        Frames(1);
        Assert.Equal("积分不够,解锁前一章节", Text(Menu + "Label"));
        // Chapter 2 is locked behind an open chapter: its unlock gift is offered.
        Click(Menu + "Level/ChapterList/2");
        Assert.Equal("013", GiftShown());

        // At the chapter's score it opens with its own levels.
        Data.AddScore(100);
        Click(Menu + "Level/ChapterList/2");
        Assert.Equal(2, Data.nowClickChapter);
        Assert.Equal("48", Text(Menu + "Level/LevelList/1/Score"));
        Assert.True(Shown(Menu + "Level/LevelList/2"));
        Assert.False(Shown(Menu + "Level/LevelList/3"));
    }

    [Fact]
    public void SettingsBackSavesTheSliders()
    {
        StartGame();
        Click(Menu + "MainButton/Setting");
        GameObject.Find(Menu + "Setting/SoundSlider").GetComponent<UISlider>().value = 0.25f;
        GameObject.Find(Menu + "Setting/MusicSlider").GetComponent<UISlider>().value = 0.75f;
        Click(Menu + "Setting/Back");
        Assert.Equal(0.25f, PlayerPrefs.GetFloat("Sound"));
        Assert.Equal(0.75f, PlayerPrefs.GetFloat("Music"));
        Assert.True(Shown(Menu + "MainButton"));
        Assert.False(Shown(Menu + "Setting"));
    }

    [Fact]
    public void BoatPanelShowsTheChosenBoat()
    {
        StartGame();
        Click(Menu + "MainButton/Change");
        string detail = Menu + "Change/Boat/Detail/";
        Assert.Equal("青龙", Text(detail + "BoatName"));
        Assert.Equal("入门的龙舟", Text(detail + "BoatDes"));
        Assert.Equal("Lv.1", Text(detail + "BoatLevel"));
        Assert.Equal(20 / 1000f, Slider(detail + "pull"), 4);
        Assert.Equal("+5", Text(detail + "pull/valu"));
        Assert.True(Shown(Menu + "Change/Boat/Bottons/Upgrade"));
        Assert.False(Shown(Menu + "Change/Boat/Bottons/Buy"));

        Click(Menu + "Change/Boat/BoatList/GragonBoat3");
        Assert.Equal(3, PlayerPrefs.GetInt("BoatId"));
        Assert.Equal("金龙", Text(detail + "BoatName"));
        Assert.Equal("dragons3", Sprite(detail + "GragonBoat1/body"));
        Assert.Equal(60 / 100f, Slider(detail + "flexiable"), 4);
        Assert.True(Shown(Menu + "Change/Boat/Bottons/Buy"));
        Assert.False(Shown(Menu + "Change/Boat/Bottons/Upgrade"));
    }

    [Fact]
    public void UpgradeCostsByLevelAndNeedsTheCoins()
    {
        StartGame();
        Data.Allmoney = 1000;
        Click(Menu + "MainButton/Change");
        Click(Menu + "Change/Boat/Bottons/Upgrade");
        // Level 1 costs 1*1*30 + 1*500.
        Assert.Equal(470, Data.Allmoney);
        Assert.Equal("470", Text(Menu + "RightTop/Money"));
        Assert.Equal("Lv.2", Text(Menu + "Change/Boat/Detail/BoatLevel"));
        Assert.Equal("2", PlayerPrefs.GetString("BoatLevel").Trim(','));
        Assert.Equal((20 + 5) / (1000f + 5), Slider(Menu + "Change/Boat/Detail/pull"), 4);

        // Level 2 costs 2*2*30 + 2*500 = 1120: short of coins, nothing changes.
        Click(Menu + "Change/Boat/Bottons/Upgrade");
        Frames(1);
        Assert.Equal("升級需要1120金币，金币不足", Text(Menu + "Label"));
        Assert.Equal(470, Data.Allmoney);
        Assert.Equal(2, Data.boatLevel);
    }

    [Fact]
    public void BuyingABoatMarksItOwnedAndOpensItsGift()
    {
        StartGame();
        Click(Menu + "MainButton/Change");
        Click(Menu + "Change/Boat/BoatList/GragonBoat4");
        Click(Menu + "Change/Boat/Bottons/Buy");
        Assert.Equal("1,1,0,1", PlayerPrefs.GetString("BoatIdList"));
        Assert.Equal("005", GiftShown());
    }

    [Fact]
    public void CrewSeatsAndReturnsMembersAndBackSavesThem()
    {
        PlayerPrefs.SetInt("masterNum", 0);
        StartGame();
        Click(Menu + "MainButton/Change");
        Click(Menu + "Change/Boat/Bottons/ChangePalyer");
        string seats = Menu + "Change/Player/PlayerList/";
        Assert.Equal("farmers", Sprite(seats + "4"));
        Assert.Equal(50 / 255f, GameObject.Find(seats + "5").GetComponent<UISprite>().color.r, 4);
        Assert.Equal("x3", Text(Menu + "Change/Player/Buttons/1/Label"));

        Click(seats + "2");
        Assert.Equal(0, GameObject.Find(seats + "2").GetComponent<UISprite>().alpha);
        Assert.Equal("x4", Text(Menu + "Change/Player/Buttons/1/Label"));
        Click(Menu + "Change/Player/Buttons/3");
        Frames(1);
        Assert.Equal("此级别备用选手不足", Text(Menu + "Label"));
        Click(Menu + "Change/Player/Buttons/4");
        Assert.Equal("professional", Sprite(seats + "2"));
        Assert.Equal("x2", Text(Menu + "Change/Player/Buttons/4/Label"));

        Click(Menu + "Change/Player/Buttons/Back");
        Assert.Equal("1411,", PlayerPrefs.GetString("BoatManber"));
        Assert.Equal(4, PlayerPrefs.GetInt("farmersNum"));
        Assert.Equal(2, PlayerPrefs.GetInt("professionalNum"));
        Assert.True(Shown(Menu + "Change/Boat"));
    }

    [Fact]
    public void ShopNamesItsOffersAndMarksOwnedOnes()
    {
        StartGame();
        Data.isBuyBoat3 = true;
        Click(Menu + "MainButton/Shop");
        Assert.Equal("每日礼包", Text(Menu + "Shop/ItemList/1/name"));
        Assert.Equal("解锁下一章节", Text(Menu + "Shop/ItemList/13/des"));
        Assert.True(Shown(Menu + "Shop/ItemList/4/Over"));
        Assert.False(Shown(Menu + "Shop/ItemList/5/Over"));
        Assert.False(StandIn.Click(GameObject.Find(Menu + "Shop/ItemList/4/Get")));
        Click(Menu + "Shop/ItemList/8/Get");
        Assert.Equal("008", GiftShown());
    }

    [Fact]
    public void CoinAndEnergyBadgesOpenTheirTopUps()
    {
        StartGame();
        Click(Menu + "RightTop/Mbg");
        Assert.Equal("009", GiftShown());
        Click(Menu + "RightTop/Bbg");
        Assert.Equal("010", GiftShown());
    }

    [Fact]
    public void GiftPanelCloseFollowsUpGiftOneAndBuyingStaysUnpaid()
    {
        StartGame();
        Singleton<UIManager>.GetInstance().ShowGiftPanel(1);
        Click(Gift + "/Close");
        Assert.Matches("^00[2-5]$", GiftShown());
        Click(Gift + "/Close");
        Assert.Null(GiftShown());

        Click(Menu + "RightTop/Mbg");
        Click(Gift + "/Buy");
        Assert.Equal(0, Time.timeScale);
        Frames(1);
        Assert.Equal(1, Time.timeScale);
        Assert.Equal("failed", SDKMgr.ME.s);
        Assert.Equal(0, Data.Allmoney);
        Assert.Equal("009", GiftShown());
    }

    [Fact]
    public void AReportedPaymentGrantsTheGift()
    {
        PlayerPrefs.SetString("chapterList", "1,0,0");
        StartGame();
        Click(Menu + "RightTop/Mbg");
        SDKMgr.ME.OnSDKMessage("success");
        Assert.Null(GiftShown());
        Assert.Equal("5000", Text(Menu + "RightTop/Money"));

        // MM billing reports its success as "SUCCESS".
        Click(Menu + "RightTop/Bbg");
        SDKMgr.ME.OnSDKMessage("SUCCESS");
        Assert.Equal("100", Text(Menu + "RightTop/Blood"));

        Singleton<UIManager>.GetInstance().ShowGiftPanel(3);
        SDKMgr.ME.OnSDKMessage("success");
        Assert.Equal(15000, Data.Allmoney);
        Assert.Equal(new[] { 10, 10, 10 }, new[] { Data.speedUpCount, Data.bigSpeedUpCount, Data.drungCount });

        Singleton<UIManager>.GetInstance().ShowGiftPanel(4);
        SDKMgr.ME.OnSDKMessage("success");
        Assert.True(Data.GetBoatIdList(3));
        Assert.True(Data.isBuyBoat3);

        Click(Menu + "MainButton/Star");
        Click(Menu + "Level/ChapterList/2");
        SDKMgr.ME.OnSDKMessage("success");
        Assert.Equal(100, Data.GetScores());
        Assert.Equal("1,1,0", PlayerPrefs.GetString("chapterList"));
        Assert.False(Shown(Menu + "Level/ChapterList/2/Lock"));
        Assert.Empty(StandIn.Exceptions);
    }

    [Fact]
    public void MenuRefillsEnergyForTheTimePassed()
    {
        PlayerPrefs.SetString("LastAddEnergy", DateTime.Now.AddMinutes(-10).ToString("yyyy-MM-dd HH:mm:ss"));
        StartGame();
        Assert.Equal(100, PlayerPrefs.GetInt("Energy"));
        // The next check comes a minute later, and counts from the refill.
        Frames(60 * 50);
        Assert.Equal(100, PlayerPrefs.GetInt("Energy"));
    }

    [Fact]
    public void BackKeyQuitsThroughThePhone()
    {
        StartGame();
        StandIn.Key(KeyCode.Escape);
        Frames(1);
        Assert.True(StandIn.Quit);
    }

    [Fact]
    public void SaveRulesOfGameDateMgr()
    {
        StartGame();
        // Boats 1 and 2 are owned from the start.
        Assert.True(Data.GetBoatIdList(2));
        Assert.False(Data.GetBoatIdList(3));
        Assert.False(Data.GetBoatIdList(5));

        // Each boat keeps its own level, 1 until upgraded.
        Data.boatId = 3;
        Data.boatLevel = 4;
        Assert.Equal(",1,1,4", PlayerPrefs.GetString("BoatLevel"));
        Data.boatId = 1;
        Assert.Equal(1, Data.boatLevel);
        Data.boatId = 0;
        Assert.Equal(1, Data.boatId);

        // A crew is one digit a seat, in its boat's comma slot; members above farmer add to stats.
        Data.SetManber(new[] { 2, 3, 4, 0 });
        Assert.Equal(new[] { 2, 3, 4, 0 }, Data.GetBoatManbers());
        Assert.Equal(8 + 11 + 15, Data.menbersAddProperty());
        Data.boatId = 2;
        Assert.Equal(new[] { 1, 1, 1, 1, 1, 1 }, Data.GetBoatManbers());

        // Stars per level only rise.
        Data.SetLevelList(2, 2);
        Data.SetLevelList(2, 1);
        Assert.Equal(new[] { 0, 2, 0 }, Data.GetLevelList());

        // Energy starts at 50 and refills up to 150; bought energy passes the cap.
        Assert.Equal(50, Data.GetBlood());
        Data.AddBlood(200);
        Assert.Equal(150, Data.GetBlood());
        Data.AddBlood(50, true);
        Assert.Equal(200, Data.GetBlood());
        Data.CutBlood(5);
        Assert.Equal(195, PlayerPrefs.GetInt("Energy"));

        // Item counts load once from their keys and change in memory.
        Assert.Equal(0, Data.GetItemNum(ItemSkillType.wudi));
        Data.ChangeItemNum(ItemSkillType.wudi, 2);
        Assert.Equal(2, Data.GetItemNum(ItemSkillType.wudi));
    }
}
