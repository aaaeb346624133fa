/*
 * Plays whole races through GameTest helpers and checks the game's rules by their numbers: how a
 * level row sets up the player's boat, scrolling strips and spawns by distance, touch steering,
 * pickups and hazards, monster boats, HUD boosts and energy, results with stars and pay, gift
 * offers and result buttons. Race state lives in static Data and Scene fields and in the Enitities
 * lists. Facts set these directly, e.g. Scene.distance to 239.9 or 299.9 to reach a finish, then
 * read them after Frames advances the game. Two private helpers measure one frame's distance and
 * count race scenes.
 */
using System.Linq;
using GameLogical.GameEnitity.AI;
using UnityEngine;
using Xunit;

// The race.
public class RaceTest : GameTest
{
    [Fact]
    public void LevelRowBuildsTheRaceFromTheBoatItsLevelAndCrew()
    {
        // Both PlayerPrefs keys are read when the race starts, so they are set before StartRace.
        PlayerPrefs.SetString("BoatLevel", "3");
        PlayerPrefs.SetString("BoatManber", "4321,");
        StartRace(2);
        Assert.False(Shown("UI Root/Camera/MainUI"));
        // The menu is hidden, the player's boat starts at (0, -188, 0) and its body uses sprite
        // dragons1.
        Assert.Equal(new Vector3(0, -188, 0), Player.m_object.transform.localPosition);
        Assert.Equal("dragons1", Sprite("UI Root/Camera/GragonBoat(Clone)/body"));
        // Base + growth for each level above 1 + crew bonus (15 + 11 + 8).
        Assert.Equal(20 + 5 * 2 + 34, Player.m_data.pulling);
        Assert.Equal(30 + 5 * 2 + 34, Player.m_data.canHitCount);
        // Row 2 shows its distance of 300, and the rank starts at No.2.
        Assert.Equal("300", Text(Hud + "Valu/dis"));
        Assert.Equal("No.2", Text(Hud + "Valu/Rank"));
        Assert.Equal(1f, Slider(Hud + "Blood"));
        // The main camera's music plays on a loop during the race.
        AudioSource music = Camera.main.GetComponent<AudioSource>();
        Assert.True(music.isPlaying && music.loop);

        // The spawn list runs by distance: by distance 21 the entries at 5, 15 and 20 are out, the
        // one at 25 and the monster boat at 70 are not.
        Assert.True(Until(() => Scene.distance >= 21, 200));
        Assert.Equal(new[] { 5, 6, 1 }, Enitities.GetPropsList().Select(p => p.m_data.m_Type));
        Assert.Empty(Enitities.GetShootyList());
    }

    [Fact]
    public void RaceScrollsSpawnsAndRanksTheBoatsAhead()
    {
        StartRace(1);
        Assert.Empty(Enitities.GetShootyList());
        Transform strips = GameObject.Find("UI Root/Camera/Scense(Clone)").transform;
        // Strip 2's height before one frame; the frame moves it down by Data.deltaDis.
        float y = strips.Find("2").localPosition.y;
        Frames(1);
        Assert.Equal(y - Data.deltaDis, strips.Find("2").localPosition.y, 3);
        Assert.True(Until(() => strips.Find("3/List").childCount > 0, 60));

        // A strip that falls to -1280 goes 640 above the one before it, emptied.
        strips.Find("1").localPosition = new Vector3(0, -1279, 0);
        // A child put on strip 1's List must be destroyed by the wrap, which shows the strip is
        // emptied.
        GameObject scenery = new GameObject("rock");
        scenery.transform.parent = strips.Find("1/List");
        Frames(1);
        Assert.Equal(strips.Find("4").localPosition.y + 640, strips.Find("1").localPosition.y, 3);
        Assert.True(scenery == null);

        // By the time the wrap has run, one monster boat has spawned and at least 10 of the
        // distance is covered.
        Assert.Single(Enitities.GetShootyList());
        Assert.True(Scene.distance >= 10);
        Assert.Null(Scene.finishLine);
        Assert.Equal("No.2", Text(Hud + "Valu/Rank"));
        // The player overtakes within 1000 frames: the rank reads No.1 and the monster boat sits
        // lower on screen.
        Assert.True(Until(() => Text(Hud + "Valu/Rank") == "No.1", 1000));
        Assert.True(Enitities.GetShootyList()[0].m_object.transform.position.y < Player.m_object.transform.position.y);

        Assert.True(Until(() => Scene.finishLine != null, 1000));
        // The finish line appears once the distance is above 140, within 100 of the 240 that ends
        // row 1.
        Assert.True(Scene.distance > 240 - 100);
        Assert.Empty(StandIn.Exceptions);
    }

    [Fact]
    public void TouchSteersTheBoatThroughTheStick()
    {
        StartRace(1);
        float x = Player.m_object.transform.position.x;
        // A touch begin at (600, 480) puts initPoint under SceneUI(Clone) and moves the boat 0.009
        // right in one frame.
        StandIn.Touch(new Vector2(600, 480), TouchPhase.Began);
        Frames(1);
        Assert.Equal("SceneUI(Clone)", Scene.initPoint.transform.parent.name);
        Assert.Equal(x + 0.009f, Player.m_object.transform.position.x, 4);
        // Ending the touch destroys initPoint, which then compares equal to null.
        StandIn.Touch(new Vector2(600, 480), TouchPhase.Ended);
        Frames(1);
        Assert.True(Scene.initPoint == null);

        // A touch at (40, 700) leaves the boat where it was.
        StandIn.Touch(new Vector2(40, 700), TouchPhase.Began);
        Frames(1);
        Assert.Equal(x, Player.m_object.transform.position.x, 4);
        StandIn.Touch(new Vector2(40, 700), TouchPhase.Ended);
        Frames(1);
        // Near the centre nothing steers.
        StandIn.Touch(new Vector2(321, 480), TouchPhase.Began);
        Frames(1);
        Assert.Equal(x, Player.m_object.transform.position.x, 4);
    }

    [Fact]
    public void PickupsGiveEnergyBombTheBoatsAheadAndPullOthersIn()
    {
        StartRace(1);
        // Pickup 1 adds 40 energy, 0.4 of the 100 that fill the slider, and is used up.
        CProp energy = DropOnBoat(1);
        Frames(1);
        Assert.Equal(40, Data.changeEnergy);
        Assert.Equal(0.4f, Slider(Hud + "Energy"), 3);
        Assert.DoesNotContain(energy, Enitities.GetPropsList());

        // One monster boat ahead of the player (y 100) and one behind (y -300) for the bomb.
        CShoot ahead = Monster(2, new Vector3(150, 100, 0));
        CShoot behind = Monster(1, new Vector3(-150, -300, 0));
        // The bomb sinks the boat ahead, leaves the one behind alive with maxBlood 300, shows a
        // Boom effect and does not change the player's state.
        DropOnBoat(2);
        Frames(1);
        Assert.Equal(AIState.AI_STATE_DEATH, ahead.aiState);
        Assert.Equal(300, behind.m_data.maxBlood);
        Assert.NotNull(GameObject.Find("UI Root/Camera/Boom(Clone)"));
        Assert.Equal(AIState.AI_STATE_MOVE, Player.aiState);

        // Pickup 3 puts the player in AI_STATE_SMALL; a type-1 pickup at (110, -150), off the
        // boat, is then drawn in and collected, 40 + 40 = 80 energy.
        DropOnBoat(3);
        Frames(1);
        Assert.Equal(AIState.AI_STATE_SMALL, Player.aiState);
        PropData data = new PropData();
        data.m_Type = 1;
        data.m_Position = new Vector3(110, -150, 0);
        CProp far = (CProp)Enitities.CreateEnitity(EnitityType.ENITITY_TYPE_ITEM, data);
        Assert.True(Until(() => !Enitities.GetPropsList().Contains(far), 100));
        Assert.Equal(80, Data.changeEnergy);
        Assert.True(Until(() => Player.aiState == AIState.AI_STATE_MOVE, 150));

        // What a race gathered is not carried into the next.
        Scene.distance = 239.9f;
        Frames(1);
        Click(Hud + "Result/Win/Back");
        PlayRow(1);
        DropOnBoat(1);
        Frames(1);
        // The next race's first pickup gives 40, not 80 + 40 = 120.
        Assert.Equal(40, Data.changeEnergy);
    }

    [Fact]
    public void HazardsAndMonstersCostHullAndSlowOrStopTheBoat()
    {
        StartRace(1);
        // Distance per frame before any hazard, to compare once the slows are over.
        float stride = Stride();
        // Hazard 5 costs 5 of 30 hull and starts a 3-s slow; the HUD shows 25/30 as 83.33%.
        DropOnBoat(5);
        Frames(1);
        Assert.Equal(25, Player.m_data.canHitCount);
        Assert.Equal(3, Player.m_data.SpeedDpwnCd);
        Assert.Equal(25 / 30f, Slider(Hud + "Blood"), 3);
        Assert.Equal("83.33%", Text(Hud + "Valu/Blood"));
        // With no boost running the slow takes nothing, and its end gives nothing back.
        Assert.True(Until(() => Player.m_data.SpeedDpwnCd == 0, 200));
        Assert.Equal(stride, Stride(), 4);

        // Hazard 6 costs another 5 and stops the boat: the distance stands still for 40 frames.
        DropOnBoat(6);
        Frames(1);
        Assert.Equal(20, Player.m_data.canHitCount);
        float stopped = Scene.distance;
        Frames(40);
        Assert.Equal(stopped, Scene.distance);
        // The stun lasts a second, then the boat moves again.
        Frames(15);
        Assert.Equal(1, Data.IsStop);
        Assert.True(Scene.distance > stopped);

        // A slow during a SpeedUp takes from the boost; both over, the boat runs as before them.
        Data.bigSpeedUpCount = 1;
        // With one charge the SpeedUp starts; hazard 7 then costs 10 hull and leaves changeSpeed
        // at 200.
        Click(Hud + "Skill/SpeedUp");
        DropOnBoat(7);
        Frames(1);
        Assert.Equal(10, Player.m_data.canHitCount);
        Assert.Equal(200, Data.changeSpeed);
        Assert.True(Until(() => Player.m_data.SpeedDpwnCd == 0, 200));
        Assert.Equal(stride, Stride(), 4);
        // A monster boat on the player costs 5 hull; StarMaxHit falls from 3 to -1 after the four
        // hits so far.
        Monster(1, Player.m_object.transform.localPosition);
        Frames(1);
        Assert.Equal(10 - 5, Player.m_data.canHitCount);
        Assert.Equal(3 - 4, Player.m_data.StarMaxHit);

        Assert.False(Data.isShowResult);
        // Hazard 4 costs 20, taking the hull from 10 to -10 and ending the race.
        DropOnBoat(4);
        Frames(1);
        Assert.Equal(-10, Player.m_data.canHitCount);
        Assert.True(Data.isShowResult);
    }

    [Fact]
    public void MonsterBoatsMoveDropTheirPickupAndSinkUnderCuts()
    {
        StartRace(1);
        Assert.True(Until(() => Enitities.GetShootyList().Count == 1, 100));
        CShoot monster = Enitities.GetShootyList()[0];
        // Speed -(100 + pull 400 + buffer + change) / 10 a second.
        float y = monster.m_object.transform.localPosition.y;
        Frames(1);
        // With no buffer or change, -(100 + 400) / 10 = -50 a second, so one 0.02 s frame moves
        // the boat down 1.
        Assert.Equal(y - 50 * 0.02f, monster.m_object.transform.localPosition.y, 3);

        // AIType 1 drops pickup 106 once, above the player, when it passes y 70.
        Assert.True(Until(() => monster.m_data.isShoot, 400));
        CProp drop = Enitities.GetPropsList().Last();
        // The drop is pickup type 1 at the player's x, 170 to 180 up.
        Assert.Equal(1, drop.m_data.m_Type);
        Assert.Equal(Player.m_object.transform.localPosition.x, drop.m_object.transform.localPosition.x);
        Assert.InRange(drop.m_object.transform.localPosition.y, 170f, 180f);
        Assert.IsType<ShootMoveState>(monster.m_stateMachine.GetState());
        int props = Enitities.GetPropsList().Count;
        // After dropping, the boat is in ShootMoveState and makes no further pickups over 50
        // frames.
        Frames(50);
        Assert.True(Enitities.GetPropsList().Count <= props);

        // An accelerate strip speeds other boats up for 3 s; the player's boat passes it.
        PropData strip = new PropData();
        strip.m_Type = 8;
        strip.m_Position = monster.m_object.transform.localPosition;
        Enitities.CreateEnitity(EnitityType.ENITITY_TYPE_ITEM, strip);
        Frames(1);
        // The strip under the monster sets bufferSpeed 30, making its speed -(100 + 400 + 30) / 10
        // = -53.
        Assert.Equal(30, Data.bufferSpeed);
        Assert.Equal(-(100 + 400 + 30) / 10f, monster.speed);
        // Over the same strip the player's boat loses no hull and the strip stays in the list.
        CProp passed = DropOnBoat(8);
        Frames(1);
        Assert.Equal(30, Player.m_data.canHitCount);
        Assert.Contains(passed, Enitities.GetPropsList());
        // 150 more frames (3 s) after the first one end the speed-up, and bufferSpeed returns to
        // 0.
        Frames(150);
        Assert.Equal(0, Data.bufferSpeed);

        // A cut takes 200; one at 200 or less sinks the boat.
        int ahead = Data.m_FrontNum;
        Scene.CallBackCloseSendMessage();
        // The first cut takes the monster from 300 to 100; the second finds 100 at or below 200
        // and sinks it, so one fewer boat is ahead.
        Assert.Equal(100, monster.m_data.maxBlood);
        Scene.CallBackCloseSendMessage();
        Assert.Equal(AIState.AI_STATE_DEATH, monster.aiState);
        Assert.Equal(ahead - 1, Data.m_FrontNum);
        // 30 frames later the sunk boat is out of the list and its object destroyed.
        Frames(30);
        Assert.Empty(Enitities.GetShootyList());
        Assert.True(monster.m_object == null);
    }

    [Fact]
    public void HudBoostsUseAChargeWithACooldownOrOfferTheirGift()
    {
        StartRace(1);
        // With no charges each button opens its own gift (007, 014, 008) and pauses with timeScale
        // 0; closing resumes at 1.
        Click(Hud + "Skill/SpeedUp");
        Assert.Equal("007", GiftShown());
        Assert.Equal(0, Time.timeScale);
        Click(Gift + "/Close");
        Click(Hud + "Skill/SpeedUp2");
        Assert.Equal("014", GiftShown());
        Click(Gift + "/Close");
        Click(Hud + "Skill/Drug");
        Assert.Equal("008", GiftShown());
        Click(Gift + "/Close");
        Assert.Equal(1, Time.timeScale);

        // Two charges: one click uses one (x1), sets changeSpeed to 500, shows the boat's SpeedUp
        // effect and fills the cooldown sprite, and the button refuses a second click.
        Data.bigSpeedUpCount = 2;
        Click(Hud + "Skill/SpeedUp");
        Assert.Equal("x1", Text(Hud + "Skill/SpeedUp/Label"));
        Assert.Equal(500, Data.changeSpeed);
        Assert.True(Shown("UI Root/Camera/GragonBoat(Clone)/SpeedUp"));
        Assert.Equal(1, GameObject.Find(Hud + "Skill/SpeedUp/Sprite").GetComponent<UISprite>().fillAmount);
        Assert.False(StandIn.Click(GameObject.Find(Hud + "Skill/SpeedUp")));
        // After the 3-s cooldown the speed is back and the button takes clicks again.
        Frames(152);
        // 152 frames are 3.04 s, past the cooldown; the next click spends the second charge, so
        // the label reads x0.
        Assert.Equal(0, Data.changeSpeed);
        Assert.Equal(0, GameObject.Find(Hud + "Skill/SpeedUp/Sprite").GetComponent<UISprite>().fillAmount);
        Assert.True(StandIn.Click(GameObject.Find(Hud + "Skill/SpeedUp")));
        Assert.Equal("x0", Text(Hud + "Skill/SpeedUp/Label"));

        // The drug button also spends one of two charges and then refuses clicks.
        Data.drungCount = 2;
        Click(Hud + "Skill/Drug");
        Assert.Equal("x1", Text(Hud + "Skill/Drug/Label"));
        Assert.False(StandIn.Click(GameObject.Find(Hud + "Skill/Drug")));
    }

    [Fact]
    public void FullEnergyStartsABoostThatDrainsOverThreeSeconds()
    {
        StartRace(1);
        // Reaching 100 energy starts a boost at once, setting changeSpeed to 500.
        Data.changeEnergy += 100;
        Assert.Equal(500, Data.changeSpeed);
        // 75 frames (1.5 s) drain half the energy.
        Frames(75);
        Assert.Equal("50.00%", Text(Hud + "Valu/Energy"));
        Assert.Equal(0.5f, Slider(Hud + "Energy"), 2);
        // 155 frames in all (3.1 s) empty the energy and end the boost.
        Frames(80);
        Assert.Equal(0, Data.changeEnergy);
        Assert.Equal(0, Slider(Hud + "Energy"));
        Assert.Equal(0, Data.changeSpeed);
    }

    [Fact]
    public void WinPaysByStarsFromHitsAndSavesThem()
    {
        StartRace(1);
        // 239.9 ends row 1 within one frame: the win panel pays 300, scores 30, lights three stars
        // and pauses the game.
        Scene.distance = 239.9f;
        Frames(1);
        Assert.True(Shown(Hud + "Result/Win"));
        Assert.False(Shown(Hud + "Result/Lose"));
        Assert.Equal("30", Text(Hud + "Result/Win/Score"));
        Assert.Equal("300", Text(Hud + "Result/Win/Monry"));
        Assert.Equal("sing", Sprite(Hud + "Result/Win/s3"));
        Assert.Equal(0, Time.timeScale);
        // A second later, though the game is paused, a pack is offered.
        GameObject.Find(Gift).SetActive(false);
        Frames(55);
        Assert.Matches("^0(0[456]|10)$", GiftShown());

        // One hit: two stars.
        Click(Hud + "Result/Win/Back");
        Assert.Equal("45", Text(Menu + "RightTop/Blood"));
        PlayRow(2);
        DropOnBoat(5);
        Frames(1);
        Scene.distance = 299.9f;
        Frames(1);
        // Row 2 with one hit pays 240; its third star shows sing2.
        Assert.Equal("240", Text(Hud + "Result/Win/Monry"));
        Assert.Equal("sing", Sprite(Hud + "Result/Win/s2"));
        Assert.Equal("sing2", Sprite(Hud + "Result/Win/s3"));

        // As many hits as the level allows: one star.
        Click(Hud + "Result/Win/Back");
        PlayRow(3);
        for (int i = 0; i < 3; i++)
        {
            DropOnBoat(5);
            Frames(1);
        }
        Scene.distance = 299.9f;
        Frames(1);
        // Row 3 with three hits pays 140 and shows one star; pay adds up to 680 coins, and the
        // score is a tenth of pay, 30 + 24 + 14.
        Assert.Equal("140", Text(Hud + "Result/Win/Monry"));
        Assert.Equal("sing2", Sprite(Hud + "Result/Win/s2"));
        Assert.Equal(300 + 240 + 140, Data.Allmoney);
        Assert.Equal(30 + 24 + 14, Data.GetScores());

        // The stars are kept by row, in every chapter.
        Click(Hud + "Result/Win/Back");
        // 100 is added to the score before chapter 2 is opened.
        Data.AddScore(100);
        Click(Menu + "MainButton/Star");
        Click(Menu + "Level/ChapterList/2");
        Click(Menu + "Level/LevelList/1");
        Frames(2);
        Scene.distance = 299.9f;
        Frames(1);
        Click(Hud + "Result/Win/Back");
        Assert.Equal("321,30,", PlayerPrefs.GetString("levelList"));
        Click(Menu + "MainButton/Star");
        Click(Menu + "Level/ChapterList/2");
        // Chapter 2 level 1 keeps three stars while chapter 1 level 2 still shows two.
        Assert.Equal("sing", Sprite(Menu + "Level/LevelList/1/Star3"));
        Click(Menu + "Level/ChapterList/1");
        Assert.Equal("sing", Sprite(Menu + "Level/LevelList/2/Star2"));
        Assert.Equal("sing2", Sprite(Menu + "Level/LevelList/2/Star3"));
        Assert.Empty(StandIn.Exceptions);
    }

    [Fact]
    public void ASunkBoatIsOfferedAGiftThenTheResult()
    {
        StartRace(1);
        // Hazard 4 sinks the boat, and a gift of 004 or 005 is offered.
        DropOnBoat(4);
        Frames(1);
        Assert.Matches("^00[45]$", GiftShown());
        // The race waits under the offer.
        float sunk = Scene.distance;
        // Over 100 frames the distance stays put and no result panel shows.
        Frames(100);
        Assert.Equal(sunk, Scene.distance);
        Assert.False(Shown(Hud + "Result"));
        Click(Gift + "/Close");
        Assert.True(Shown(Hud + "Result/Lose"));
        Assert.False(Shown(Hud + "Result/Win"));
        // The lost race pays 0, so the coin total stays 0, and shows rank 2.
        Assert.Equal("0", Text(Hud + "Result/Lose/Monry"));
        Assert.Equal("2", Text(Hud + "Result/Lose/Rank"));
        Assert.Equal(0, Data.Allmoney);

        // The phone's cancel of the offer brings up the result too.
        Click(Hud + "Result/Lose/Back");
        PlayRow(1);
        DropOnBoat(4);
        Frames(1);
        // The SDK's "cancel" answer to the offer brings up the lose panel.
        SDKMgr.ME.OnSDKMessage("cancel");
        Assert.True(Shown(Hud + "Result/Lose"));

        // With both boats bought there is nothing to offer: the result shows at once.
        Click(Hud + "Result/Lose/Back");
        Data.isBuyBoat3 = Data.isBuyBoat4 = true;
        PlayRow(1);
        // A gift panel is closed before the hazard so the check below sees no offer.
        Click(Gift + "/Close");
        DropOnBoat(4);
        Frames(1);
        Assert.True(Shown(Hud + "Result/Lose"));
        // GiftShown returns null when no gift panel is showing.
        Assert.Null(GiftShown());
    }

    [Fact]
    public void ResultButtonsPlayNextAgainOrGoBack()
    {
        StartRace(1);
        Scene.distance = 239.9f;
        Frames(1);
        // Next moves to level 2, shows its 300 distance, unpauses and leaves exactly one race
        // scene.
        Click(Hud + "Result/Win/Next");
        Frames(2);
        Assert.Equal(2, Data.nowClickLevel);
        Assert.Equal("300", Text(Hud + "Valu/dis"));
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(1, Races());

        DropOnBoat(4);
        Frames(1);
        Click(Gift + "/Close");
        // Again replays level 2 with a full hull, still as a single race scene.
        Click(Hud + "Result/Lose/Again");
        Frames(2);
        Assert.Equal(2, Data.nowClickLevel);
        Assert.Equal(1f, Slider(Hud + "Blood"));
        Assert.Equal(1, Races());

        Scene.distance = 299.9f;
        Frames(1);
        // Back removes the race scene, hides the boat and shows the menu.
        Click(Hud + "Result/Win/Back");
        Assert.Equal(0, Races());
        Assert.False(Shown("UI Root/Camera/GragonBoat(Clone)"));
        Assert.True(Shown(Menu + "MainButton"));

        // Next from a chapter's last level plays the next chapter's first; its win pays once.
        PlayRow(3);
        int coins = Data.Allmoney;
        Scene.distance = 299.9f;
        Frames(1);
        Click(Hud + "Result/Win/Next");
        Frames(2);
        Assert.Equal(4, Data.nowClickLevel);
        Scene.distance = 299.9f;
        // Ten frames after the second finish the coins have grown by 420 + 480 only once.
        Frames(10);
        Assert.Equal(coins + 420 + 480, Data.Allmoney);
        Click(Hud + "Result/Win/Back");
        Click(Menu + "MainButton/Star");
        // Chapter 2 level 1 keeps score 48, a tenth of its 480 pay, and three stars.
        Assert.Equal("48", Text(Menu + "Level/LevelList/1/Score"));
        Assert.Equal("sing", Sprite(Menu + "Level/LevelList/1/Star3"));
        Assert.Empty(StandIn.Exceptions);
    }

    /// <summary>
    /// Distance covered in one frame; calling it also advances the game by that frame.
    /// </summary>
    static float Stride()
    {
        float before = Scene.distance;
        Frames(1);
        return Scene.distance - before;
    }

    /// <summary>
    /// Counts race scenes under the camera; more than one means an old race was left behind.
    /// </summary>
    static int Races()
    {
        Transform camera = GameObject.Find("UI Root/Camera").transform;
        int races = 0;
        for (int i = 0; i < camera.childCount; i++)
            if (camera.GetChild(i).name == "Scense(Clone)") races++;
        return races;
    }
}
