/*
 * Drives the game's main menu: it switches between the main buttons and the setting, boat and
 * crew, shop and level panels, and fills each panel from the CSV tables (fileMgr) and saved player
 * data (GameDateMgr). init must run first, because it finds the child panel Transforms that every
 * other method uses, wires the click handlers once, shows the main buttons and opens a gift panel.
 * Most named buttons go to ButtonClick, which reads the clicked object's name, calls ShowUI to
 * swap panels and then calls that panel's fill method. The crew screen edits copies of the reserve
 * counts and the member list held in fields, and writes them back to GameDateMgr only when its
 * Back button is pressed. Update adds energy once each whole minute and handles the Escape key.
 */
using common;
using System.Collections;
using System.Collections.Generic;
using System;
using UnityEngine;

public class MainUI : MonoBehaviour
{
    /// <summary>
    /// Panel ids used by ShowUI and GetEnumParent; ChangeBoat and ChangePlayer are sub-panels shown
    /// inside the Change panel.
    /// </summary>
    enum MainUIs
    {
        Null,
        MainButtons,
        Change,
        ChangeBoat,
        ChangePlayer,
        Setting,
        Shop,
        Level,
    }

    Transform ButtonsParent;
    Transform SettingParent;
    Transform ChangeParent;
    Transform ShopParent;
    Transform LevelParent;
    Transform ChangeBoatParent;
    Transform ChangePlayerParent;
    /// <summary>
    /// Set once AddEventListener has run, so calling init again does not add the += click handlers
    /// a second time.
    /// </summary>
    bool isAddListener;
    UILabel TweenLable;
    Transform TopRight;

    UISlider m_musicValu;
    UISlider m_SoundValu;
    Transform m_BoatDetails;

    UISlider m_Pulling;
    UISlider m_Flexible;
    UISlider m_Duable;

    //upgradeBoat
    int menberCount;
    /// <summary>
    /// Working copy of the crew slot codes (0 empty, 1 to 4 a crew grade); it is edited by the crew
    /// screen and saved by the Back branch of ButtonClick.
    /// </summary>
    int[] menbersList;

    /// <summary>
    /// Working copies of the four reserve crew counts, taken from GameDateMgr in SetChangePlayer
    /// and written back on Back.
    /// </summary>
    int farmersNum;
    int primaryNum;
    int masterNum;
    int professionalNum;

    Transform m_LevelList;
    Transform m_ChaperList;
    /// <summary>
    /// Level ids of the chapter now shown, indexed by row position, so row "n" maps to levelid[n -
    /// 1] in levelClick.
    /// </summary>
    int[] levelid;

    //累计时间
    float time;
    /// <summary>
    /// Whole second at which Update last added energy; starting at -1 means second 0 also counts,
    /// so energy is checked on the first frame.
    /// </summary>
    int m_LockTime = -1;

    /// <summary>
    /// ShowUI copies showMainUI here before replacing it, so the previous panel can be hidden.
    /// </summary>
    MainUIs lastMainUI;
    MainUIs showMainUI;

    void Start()
    {

    }
    /// <summary>
    /// Sets up the menu each time it is entered: menu music, registration with UIManager, panel
    /// lookup, hiding every panel, top-right counters, one-time listeners, main buttons, then a
    /// gift panel.
    /// </summary>
    public void init(bool showGift)
    {

        Singleton<MusicMgr>.GetInstance().SetMusic("MainUI", MusicMgr.MusicType.BgMusic);
        Singleton<UIManager>.GetInstance().mainUIClass = this;

        // Time.deltaTime, which drives Update's energy timer, is scaled by this value, so it is
        // reset to normal speed here.
        Time.timeScale = 1;
        ButtonsParent = transform.FindChild("MainButton");
        SettingParent = transform.FindChild("Setting");
        ChangeParent = transform.FindChild("Change");
        ShopParent = transform.FindChild("Shop");
        LevelParent = transform.FindChild("Level");
        ChangeBoatParent = ChangeParent.FindChild("Boat");
        ChangePlayerParent = ChangeParent.FindChild("Player");
        TweenLable = transform.FindChild("Label").GetComponent<UILabel>();
        TopRight = transform.FindChild("RightTop");

        // All panels start hidden so ShowUI begins from a known state; the sub-panels are hidden
        // too, because showing Change later does not reset them by itself.
        ButtonsParent.gameObject.SetActive(false);
        SettingParent.gameObject.SetActive(false);
        ChangeParent.gameObject.SetActive(false);
        ShopParent.gameObject.SetActive(false);
        LevelParent.gameObject.SetActive(false);
        ChangeBoatParent.gameObject.SetActive(false);
        ChangePlayerParent.gameObject.SetActive(false);

        SetTopRight();

        if (!isAddListener)
        {
            AddEventListener();
            isAddListener = true;
        }

        ShowUI(MainUIs.MainButtons);
        gameObject.SetActive(true);

        // On the first login of the day the gift panel 1 is shown and the day is marked; any other
        // time a gift id is picked at random from the ids still on offer.
        if (showGift && Singleton<GameDateMgr>.GetInstance().isTodayFirstLogin())
        {
            Singleton<GameDateMgr>.GetInstance().SetTodayFirstLogin();
            Singleton<UIManager>.GetInstance().ShowGiftPanel(1);
        }
        else
        {
            // Ids are taken out of the list by blanking them: for example, with
            // isBuyTodayFirstGift false and isBuyBoat3 true the string becomes ",2,3,,5", and
            // RemoveEmptyEntries splits it to {"2","3","5"}; this only works because every id is
            // one digit.
            string strArray = "1,2,3,4,5";
            if (!Singleton<GameDateMgr>.GetInstance().isBuyTodayFirstGift)
                strArray = strArray.Replace("1", string.Empty);
            if (Singleton<GameDateMgr>.GetInstance().isBuyBoat3)
                strArray = strArray.Replace("4", string.Empty);
            if (Singleton<GameDateMgr>.GetInstance().isBuyBoat4)
                strArray = strArray.Replace("5", string.Empty);
            string[] becomeStrArray = strArray.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);

            // The integer Random.Range excludes its upper bound, so ran is a valid index; ids 2
            // and 3 are never removed, so the array is never empty.
            int ran = UnityEngine.Random.Range(0, becomeStrArray.Length);
            Singleton<UIManager>.GetInstance().ShowGiftPanel(int.Parse(becomeStrArray[ran]));
        }
    }


    /// <summary>
    /// Every button handled by ButtonClick is matched by its GameObject name, so "Star", "Change",
    /// "Setting", "Shop", "Back" and "ChangePalyer" must keep those exact names in the scene.
    /// </summary>
    void AddEventListener()
    {
        //Main
        UIEventListener.Get(ButtonsParent.FindChild("Star").gameObject).onClick += ButtonClick;
        UIEventListener.Get(ButtonsParent.FindChild("Change").gameObject).onClick += ButtonClick;
        UIEventListener.Get(ButtonsParent.FindChild("Setting").gameObject).onClick += ButtonClick;
        UIEventListener.Get(ButtonsParent.FindChild("Shop").gameObject).onClick += ButtonClick;

        //Setting
        UIEventListener.Get(SettingParent.FindChild("Back").gameObject).onClick += ButtonClick;

        //Change
        //boat
        UIEventListener.Get(ChangeBoatParent.FindChild("Bottons/Back").gameObject).onClick += ButtonClick;
        UIEventListener.Get(ChangeBoatParent.FindChild("Bottons/Upgrade").gameObject).onClick += UpgradBoatClick;
        UIEventListener.Get(ChangeBoatParent.FindChild("Bottons/ChangePalyer").gameObject).onClick += ButtonClick;
        UIEventListener.Get(ChangeBoatParent.FindChild("Bottons/Buy").gameObject).onClick += BuyBoatClick;
        //player
        UIEventListener.Get(ChangePlayerParent.FindChild("Buttons/Back").gameObject).onClick += ButtonClick;

        //Shop
        UIEventListener.Get(ShopParent.FindChild("Back").gameObject).onClick += ButtonClick;
        // The shop has items "1" to "13"; ShopBuyClick reads the item id from the Get button's
        // parent name.
        for (int i = 0; i < 13; i++)
        {
            UIEventListener.Get(ShopParent.FindChild("ItemList/" + (i + 1).ToString() + "/Get").gameObject).onClick += ShopBuyClick;
        }

        //Level
        UIEventListener.Get(LevelParent.FindChild("Back").gameObject).onClick += ButtonClick;

        
    }

    /// <summary>
    /// Only stores the slider references; ButtonClick's Back branch reads them, so Setting has to
    /// be opened through this method before Back can save the values.
    /// </summary>
    void SetSettingUI()
    {
        m_SoundValu = SettingParent.FindChild("SoundSlider").GetComponent<UISlider>();
        m_musicValu = SettingParent.FindChild("MusicSlider").GetComponent<UISlider>();
    }

    /// <summary>
    /// Fills the boat detail panel for GameDateMgr.boatId: name, description, level, sprites, Buy
    /// or Upgrade button, and three stat bars.
    /// </summary>
    void SetChangeBoatUI()
    {
        m_Pulling = ChangeBoatParent.FindChild("Detail/pull").GetComponent<UISlider>();
        m_Flexible = ChangeBoatParent.FindChild("Detail/flexiable").GetComponent<UISlider>();
        m_Duable = ChangeBoatParent.FindChild("Detail/duable").GetComponent<UISlider>();
        // Restarts the scale tween of the selected boat in the list, so it is the one that is
        // enlarged.
        TweenScale temS = ChangeBoatParent.FindChild("BoatList/GragonBoat" + Singleton<GameDateMgr>.GetInstance().boatId).gameObject.GetComponent<TweenScale>();
        temS.ResetToBeginning();
        temS.PlayForward();

        GameLogical.BoatMoudleData boatData = (GameLogical.BoatMoudleData)Singleton<fileMgr>.GetInstance().GetData(Singleton<GameDateMgr>.GetInstance().boatId, CsvType.CSV_TYPE_BOAT);
        ChangeBoatParent.FindChild("Detail/BoatName").GetComponent<UILabel>().text = boatData.name;
        ChangeBoatParent.FindChild("Detail/BoatDes").GetComponent<UILabel>().text = boatData.des;
        ChangeBoatParent.FindChild("Detail/BoatLevel").GetComponent<UILabel>().text = "Lv." + Singleton<GameDateMgr>.GetInstance().boatLevel;
        ChangeBoatParent.FindChild("Detail/GragonBoat1/body").GetComponent<UISprite>().spriteName = "dragons" + Singleton<GameDateMgr>.GetInstance().boatId;
        ChangeBoatParent.FindChild("Detail/GragonBoat1/head").GetComponent<UISprite>().spriteName = "tap" + Singleton<GameDateMgr>.GetInstance().boatId;

        // Buy and Upgrade get opposite flags from GetBoatIdList for the current boat, so exactly
        // one of them is shown.
        ChangeBoatParent.FindChild("Bottons/Buy").gameObject.SetActive(!Singleton<GameDateMgr>.GetInstance().GetBoatIdList(Singleton<GameDateMgr>.GetInstance().boatId));
        ChangeBoatParent.FindChild("Bottons/Upgrade").gameObject.SetActive(Singleton<GameDateMgr>.GetInstance().GetBoatIdList(Singleton<GameDateMgr>.GetInstance().boatId));

        // Each bar is (base + growth × (level − 1)) / (cap + growth × (level − 1)), with cap 1000
        // for pull and 100 for the others; e.g. pull 500, growth 50, level 3 gives (500 + 100) /
        // (1000 + 100) ≈ 0.545.
        int tem = Singleton<GameDateMgr>.GetInstance().boatLevel - 1;
        float valu = (boatData.pull + tem * boatData.pullGrowth) / (1000.0f + tem * boatData.pullGrowth);
        m_Pulling.value = valu;
        m_Pulling.gameObject.transform.FindChild("valu").GetComponent<UILabel>().text = "+" + boatData.pullGrowth;

        valu = (boatData.flexible + tem * boatData.flexibleGrowth) / (100.0f + tem * boatData.flexibleGrowth);
        m_Flexible.value = valu;
        m_Flexible.gameObject.transform.FindChild("valu").GetComponent<UILabel>().text = "+" + boatData.flexibleGrowth;

        valu = (boatData.durable + tem * boatData.durableGrowth) / (100.0f + tem * boatData.durableGrowth);
        m_Duable.value = valu;
        m_Duable.gameObject.transform.FindChild("valu").GetComponent<UILabel>().text = "+" + boatData.durableGrowth;



        // UIEventListener.Get adds the component when it is missing, so checking for it first
        // attaches boatClick only once per boat, even though this method runs again on each boat
        // change.
        for (int i = 0; i < ChangeBoatParent.FindChild("BoatList").childCount; i++)
        {
            if (ChangeBoatParent.FindChild("BoatList").GetChild(i).gameObject.GetComponent<UIEventListener>() == null)
            {
                UIEventListener.Get(ChangeBoatParent.FindChild("BoatList").GetChild(i).gameObject).onClick += boatClick;
            }
        }
    }

    /// <summary>
    /// Fills the crew screen: copies the reserve counts, loads the slot codes, draws the 8 slots
    /// and wires the slot and grade buttons once each.
    /// </summary>
    void SetChangePlayer()
    {
        farmersNum = Singleton<GameDateMgr>.GetInstance().farmersNum;
        primaryNum = Singleton<GameDateMgr>.GetInstance().primaryNum;
        masterNum = Singleton<GameDateMgr>.GetInstance().masterNum;
        professionalNum = Singleton<GameDateMgr>.GetInstance().professionalNum;

        menbersList = Singleton<GameDateMgr>.GetInstance().GetBoatManbers();
        for (int i = 0; i < 8; i++)
        {
            if (ChangePlayerParent.FindChild("PlayerList/" + (i + 1).ToString()).gameObject.GetComponent<UIEventListener>() == null)
            {
                UIEventListener.Get(ChangePlayerParent.FindChild("PlayerList/" + (i + 1).ToString()).gameObject).onClick += ChangePlayerDown;
            }

            Transform tem = ChangePlayerParent.FindChild("PlayerList/" + (i + 1).ToString());
            // Alpha is reset on each pass because ChangePlayerDown and the default case below set
            // it to 0 to show an empty slot.
            tem.gameObject.GetComponent<UISprite>().alpha = 1.0f;
            if (i < menbersList.Length)
            {

                tem.gameObject.GetComponent<UISprite>().color = new Color(1.0f, 1.0f, 1.0f);
                switch (menbersList[i])
                {
                    case 1:
                        tem.gameObject.GetComponent<UISprite>().spriteName = "farmers";
                        break;
                    case 2:
                        tem.gameObject.GetComponent<UISprite>().spriteName = "primary";
                        break;
                    case 3:
                        tem.gameObject.GetComponent<UISprite>().spriteName = "master";
                        break;
                    case 4:
                        tem.gameObject.GetComponent<UISprite>().spriteName = "professional";
                        break;
                    // Codes outside 1 to 4, including 0 for an empty slot, hide the slot's sprite.
                    default:
                        tem.gameObject.GetComponent<UISprite>().alpha = 0.0f;
                        break;
                }
            }
            else
            {
                // Slots past the end of the member list are tinted dark grey (50/255 per channel);
                // ChangePlayerDown ignores clicks on slots above menberCount.
                tem.gameObject.GetComponent<UISprite>().color = new Color(50 / 255.0f, 50 / 255.0f, 50 / 255.0f);
            }

            for (int ii = 1; ii <= 4; ii++)
            {
                if (ChangePlayerParent.FindChild("Buttons/" + ii).gameObject.GetComponent<UIEventListener>() == null)
                {
                    UIEventListener.Get(ChangePlayerParent.FindChild("Buttons/" + ii).gameObject).onClick += ChangePlayerUp;
                }
            }

            SetChangePlayerNum();

        }
    }

    /// <summary>
    /// Syncs the shop items with purchase flags and fills all 13 names and descriptions from the
    /// shop CSV, using ids 1 to 13.
    /// </summary>
    void SettingShop()
    {
        // Item 1 uses the flag the opposite way from items 4 to 6: its "Over" mark shows while
        // isBuyTodayFirstGift is false. This matches init, which drops gift 1 from the random pick
        // when the flag is false.
        ShopParent.FindChild("ItemList/1/Over").gameObject.SetActive(!Singleton<GameDateMgr>.GetInstance().isBuyTodayFirstGift);
        ShopParent.FindChild("ItemList/1/Get").gameObject.GetComponent<BoxCollider>().enabled = Singleton<GameDateMgr>.GetInstance().isBuyTodayFirstGift;

        ShopParent.FindChild("ItemList/4/Over").gameObject.SetActive(Singleton<GameDateMgr>.GetInstance().isBuyBoat3);
        ShopParent.FindChild("ItemList/4/Get").gameObject.GetComponent<BoxCollider>().enabled = !Singleton<GameDateMgr>.GetInstance().isBuyBoat3;

        ShopParent.FindChild("ItemList/5/Over").gameObject.SetActive(Singleton<GameDateMgr>.GetInstance().isBuyBoat4);
        ShopParent.FindChild("ItemList/5/Get").gameObject.GetComponent<BoxCollider>().enabled = !Singleton<GameDateMgr>.GetInstance().isBuyBoat4;

        ShopParent.FindChild("ItemList/6/Over").gameObject.SetActive(Singleton<GameDateMgr>.GetInstance().isDoubleGold);
        ShopParent.FindChild("ItemList/6/Get").gameObject.GetComponent<BoxCollider>().enabled = !Singleton<GameDateMgr>.GetInstance().isDoubleGold;


        for (int i = 0; i < 13; i++)
        {
            GameLogical.ShopMoudleData tem = (GameLogical.ShopMoudleData)Singleton<fileMgr>.GetInstance().GetData(i + 1, CsvType.CSV_TYPE_SHOP);
            ShopParent.FindChild("ItemList/" + (i + 1).ToString() + "/name").GetComponent<UILabel>().text = tem.name;
            ShopParent.FindChild("ItemList/" + (i + 1).ToString() + "/des").GetComponent<UILabel>().text = tem.des;
        }

    }

    /// <summary>
    /// Wires the money and energy background buttons once, then refreshes both counters; it is
    /// called again after most panel changes.
    /// </summary>
    void SetTopRight()
    {
        if (TopRight.FindChild("Mbg").gameObject.GetComponent<UIEventListener>() == null)
        {
            UIEventListener.Get(TopRight.FindChild("Mbg").gameObject).onClick += AddMoneyClick;
        }
        if (TopRight.FindChild("Bbg").gameObject.GetComponent<UIEventListener>() == null) UIEventListener.Get(TopRight.FindChild("Bbg").gameObject).onClick += AddBloodClick;

        SetMoneyUI();
        SetBloodUI();
    }

    /// <summary>
    /// Builds the level list for GameDateMgr.nowClickChapter and the chapter strip under it,
    /// reusing child objects named "1", "2", … and making new ones from prefabs as needed.
    /// </summary>
    public void SettingLevel()
    {
        m_LevelList = LevelParent.FindChild("LevelList");
        m_ChaperList = LevelParent.FindChild("ChapterList");

        int[] tem = ((GameLogical.ChapterMoudleData)Singleton<fileMgr>.GetInstance().GetData(Singleton<GameDateMgr>.GetInstance().nowClickChapter, CsvType.CSV_TYPE_CHAPTER)).levelIds;
        // The chapter's levels are taken as one continuous range from its first to its last id;
        // e.g. levelIds {11, …, 20} gives count 10 and levelid 11 to 20.
        int count = tem[tem.Length - 1] - tem[0] + 1;
        levelid = new int[count];

        for (int i = 0; i < count; i++)
        {
            levelid[i] = tem[0] + i;
        }

        int t = 0;
        for (; t < count; t++)
        {
            if (m_LevelList.FindChild((t + 1).ToString()) == null)
            {
                GameObject go = Singleton<resourcesMgr>.GetInstance().GetGameObject("LevelPrefab");
                GameObject tem1 = GameObject.Instantiate(go);
                tem1.transform.parent = m_LevelList;
                // Rows are spaced 90 units apart going down, by row position.
                tem1.transform.localPosition = new Vector3(0, -90 * t, 0);
                tem1.transform.localScale = Vector3.one;
                tem1.name = (t + 1).ToString();

            }
            else
            {
                m_LevelList.FindChild((t + 1).ToString()).gameObject.SetActive(true);
            }

            // Each row forwards drags to the list's UIScrollView, so the list scrolls when a drag
            // starts on a row.
            m_LevelList.FindChild((t + 1).ToString()).GetComponent<UIDragScrollView>().scrollView = m_LevelList.GetComponent<UIScrollView>();

            if (m_LevelList.FindChild((t + 1).ToString()).gameObject.GetComponent<UIEventListener>() == null)
            {
                UIEventListener.Get(m_LevelList.FindChild((t + 1).ToString()).gameObject).onClick += levelClick;
            }

            GameLogical.LevelMoudleData tem2 = (GameLogical.LevelMoudleData)Singleton<fileMgr>.GetInstance().GetData(levelid[t], CsvType.CSV_TYPE_LEVEL);


            m_LevelList.FindChild((t + 1).ToString() + "/Level").GetComponent<UILabel>().text = (t + 1).ToString();
            m_LevelList.FindChild((t + 1).ToString() + "/Score").GetComponent<UILabel>().text = tem2.StarScore3.ToString();
            m_LevelList.FindChild((t + 1).ToString() + "/Money").GetComponent<UILabel>().text = tem2.MoneyReceive3.ToString();
            // The value at row index t in GetLevelList is the star count: 2 gives "sing" for stars
            // 1 and 2 and "sing2" for star 3.
            m_LevelList.FindChild((t + 1).ToString() + "/Star1").GetComponent<UISprite>().spriteName = (Singleton<GameDateMgr>.GetInstance().GetLevelList()[t] < 1 ? "sing2" : "sing");
            m_LevelList.FindChild((t + 1).ToString() + "/Star2").GetComponent<UISprite>().spriteName = (Singleton<GameDateMgr>.GetInstance().GetLevelList()[t] < 2 ? "sing2" : "sing");
            m_LevelList.FindChild((t + 1).ToString() + "/Star3").GetComponent<UISprite>().spriteName = (Singleton<GameDateMgr>.GetInstance().GetLevelList()[t] < 3 ? "sing2" : "sing");
        }

        // t continues from count, so rows left over from a longer chapter are hidden instead of
        // destroyed.
        for (; t < m_LevelList.childCount; t++)
        {
            m_LevelList.FindChild((t + 1).ToString()).gameObject.SetActive(false);
        }

        int chapterCount = Singleton<fileMgr>.GetInstance().chapterCsvData.dataDic.Count;
        for (int i = 0; i < chapterCount; i++)
        {
            if (m_ChaperList.FindChild((i + 1).ToString()) == null)
            {
                GameObject go = Singleton<resourcesMgr>.GetInstance().GetGameObject("ChaperPrefab");
                GameObject tem1 = GameObject.Instantiate(go);
                tem1.transform.parent = m_ChaperList;
                // Chapter tiles are placed 125 units apart going right, one for each entry in the
                // chapter table.
                tem1.transform.localPosition = new Vector3(125 * i, 0, 0);
                tem1.transform.localScale = Vector3.one;
                tem1.name = (i + 1).ToString();

            }
            else
            {
                m_ChaperList.FindChild((i + 1).ToString()).gameObject.SetActive(true);
            }

            m_ChaperList.FindChild((i + 1).ToString() + "/Bg").GetComponent<UISprite>().spriteName = "checkpoint" + (i + 1);
            m_ChaperList.FindChild((i + 1).ToString() + "/Chapter").GetComponent<UILabel>().text = (i + 1).ToString();

            if (m_ChaperList.FindChild((i + 1).ToString()).gameObject.GetComponent<UIEventListener>() == null)
            {
                UIEventListener.Get(m_ChaperList.FindChild((i + 1).ToString()).gameObject).onClick += ChapterClick;
            }

            GameLogical.ChapterMoudleData tem2 = (GameLogical.ChapterMoudleData)Singleton<fileMgr>.GetInstance().GetData(i + 1, CsvType.CSV_TYPE_CHAPTER);
            // A chapter is unlocked once its required Score is at most the player's total from
            // GetScores; ChapterClick uses the same test.
            if (tem2.Score <= Singleton<GameDateMgr>.GetInstance().GetScores()) m_ChaperList.FindChild((i + 1).ToString() + "/Lock").gameObject.SetActive(false);
            else m_ChaperList.FindChild((i + 1).ToString() + "/Lock").gameObject.SetActive(true);

            LevelParent.gameObject.SetActive(true);

        }

    }

    void Update()
    {
        // time counts up while this object is active; it is checked in whole seconds.
        time += Time.deltaTime;

        // Energy is added when the whole second is a multiple of 60. Storing that second in
        // m_LockTime stops the extra calls on later frames of the same second; e.g. frames at
        // 60.01 and 60.03 call CanAddEnergy only once.
        if ((int)time != m_LockTime)
        {
            if ((int)time % 60 == 0)
            {
                Singleton<GameDateMgr>.GetInstance().CanAddEnergy();
                m_LockTime = (int)time;
            }
        }

        // On Android the back button comes in as Escape; the game exit goes through the Java class
        // named by SDKCall.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            AndroidJavaClass jc = new AndroidJavaClass(SDKCall.SDK_JAVA_CLASS);
            jc.CallStatic("ExitGame");
            Debug.LogError("ExitGame");
        }
    }

    /// <summary>
    /// Swaps the visible panel. showMainUI keeps the exact id asked for, while the switch merges
    /// ChangeBoat and ChangePlayer into Change, which always opens on the boat sub-panel.
    /// </summary>
    void ShowUI(MainUIs type)
    {
        lastMainUI = showMainUI;
        showMainUI = type;

        if (type == MainUIs.ChangeBoat || type == MainUIs.ChangePlayer)
            type = MainUIs.Change;

        switch (type)
        {
            // Null hides everything and clears both ids, so the next ShowUI has no previous panel
            // to hide.
            case MainUIs.Null:
                showMainUI = MainUIs.Null;
                lastMainUI = MainUIs.Null;

                ButtonsParent.gameObject.SetActive(false);
                SettingParent.gameObject.SetActive(false);
                ChangeParent.gameObject.SetActive(false);
                ChangeBoatParent.gameObject.SetActive(false);
                ChangePlayerParent.gameObject.SetActive(false);
                ShopParent.gameObject.SetActive(false);
                LevelParent.gameObject.SetActive(false);
                break;
            case MainUIs.MainButtons:
            case MainUIs.Setting:
            case MainUIs.Shop:
            case MainUIs.Level:
                // The previous panel is hidden before the new one is shown; if the previous one
                // was Change, hiding it also hides its sub-panels, since they are its children.
                if (lastMainUI != MainUIs.Null)
                    GetEnumParent(lastMainUI).gameObject.SetActive(false);
                GetEnumParent(showMainUI).gameObject.SetActive(true);
                break;
            case MainUIs.Change:

            case MainUIs.ChangeBoat:
            case MainUIs.ChangePlayer:
                GetEnumParent(showMainUI).gameObject.SetActive(true);
                GetEnumParent(lastMainUI).gameObject.SetActive(false);
                ChangeBoatParent.gameObject.SetActive(true);
                ChangePlayerParent.gameObject.SetActive(false);
                break;
        }
    }

    /// <summary>
    /// Maps a panel id to its root Transform, returning null for Null and for any unmapped value.
    /// </summary>
    Transform GetEnumParent(MainUIs type)
    {
        switch (type)
        {
            case MainUIs.Null:
                return null;
            case MainUIs.MainButtons:
                return ButtonsParent;
            case MainUIs.ChangeBoat:
                return ChangeBoatParent;
            case MainUIs.ChangePlayer:
                return ChangePlayerParent;
            case MainUIs.Setting:
                return SettingParent;
            case MainUIs.Shop:
                return ShopParent;
            case MainUIs.Change:
                return ChangeParent;
            case MainUIs.Level:
                return LevelParent;
            default:
                return null;
        }
    }

    /// <summary>
    /// Shared handler for named buttons: it refreshes both counters, plays the click sound, then
    /// chooses the action by go.name.
    /// </summary>
    void ButtonClick(GameObject go)
    {
        SetBloodUI();
        SetMoneyUI();
        Singleton<MusicMgr>.GetInstance().SetMusic("Button", MusicMgr.MusicType.ButtonMusic);
        switch (go.name)
        {
            case "Star":
                ShowUI(MainUIs.Level);
                SettingLevel();
                SetTopRight();
                break;
            case "Setting":
                ShowUI(MainUIs.Setting);
                SetSettingUI();
                SetTopRight();
                break;
            case "Change":
                ShowUI(MainUIs.Change);
                SetChangeBoatUI();
                SetTopRight();
                break;
            case "Shop":
                ShowUI(MainUIs.Shop);
                SettingShop();
                SetTopRight();
                break;
            // Switches from the boat sub-panel to the crew sub-panel without ShowUI, so showMainUI
            // stays Change; menberCount is taken from the current boat's manbers value.
            case "ChangePalyer":
                GetEnumParent(MainUIs.ChangeBoat).gameObject.SetActive(false);
                GetEnumParent(MainUIs.ChangePlayer).gameObject.SetActive(true);

                menberCount = ((GameLogical.BoatMoudleData)Singleton<fileMgr>.GetInstance().GetData(Singleton<GameDateMgr>.GetInstance().boatId, CsvType.CSV_TYPE_BOAT)).manbers;
                SetChangePlayer();
                SetTopRight();
                break;
            // Several panels have a button named "Back". If the crew sub-panel is open, Back
            // returns to the boat sub-panel and saves the crew edits; otherwise it saves the
            // Setting sliders if needed and goes to the main buttons.
            case "Back":
                SetTopRight();
                if (!GetEnumParent(MainUIs.ChangePlayer).gameObject.activeSelf)
                {
                    if (showMainUI == MainUIs.Setting)
                    {
                        Singleton<GameDateMgr>.GetInstance().m_Music = m_musicValu.value;
                        Singleton<GameDateMgr>.GetInstance().m_Sound = m_SoundValu.value;
                    }
                    ShowUI(MainUIs.MainButtons);
                }
                else
                {
                    GetEnumParent(MainUIs.ChangeBoat).gameObject.SetActive(true);
                    GetEnumParent(MainUIs.ChangePlayer).gameObject.SetActive(false);

                    // Only now do the edited reserve counts and slot list go back to GameDateMgr;
                    // the crew screen's clicks change just the fields.
                    Singleton<GameDateMgr>.GetInstance().farmersNum = farmersNum;
                    Singleton<GameDateMgr>.GetInstance().primaryNum = primaryNum;
                    Singleton<GameDateMgr>.GetInstance().masterNum = masterNum;
                    Singleton<GameDateMgr>.GetInstance().professionalNum = professionalNum;

                    Singleton<GameDateMgr>.GetInstance().SetManber(menbersList);
                }
                break;
        }
    }

    /// <summary>
    /// The boat id is the last character of the clicked object's name, e.g. "GragonBoat3" gives 3,
    /// so boat ids must be single digits.
    /// </summary>
    void boatClick(GameObject go)
    {
        Singleton<MusicMgr>.GetInstance().SetMusic("Button", MusicMgr.MusicType.ButtonMusic);
        int tem = int.Parse(go.name.Substring(go.name.Length - 1, 1));
        if (Singleton<GameDateMgr>.GetInstance().boatId == tem) return;

        // The old boat's tween is reset and disabled before boatId changes, since it is found by
        // the current boatId.
        go.transform.parent.FindChild("GragonBoat" + Singleton<GameDateMgr>.GetInstance().boatId).GetComponent<TweenScale>().ResetToBeginning();
        go.transform.parent.FindChild("GragonBoat" + Singleton<GameDateMgr>.GetInstance().boatId).GetComponent<TweenScale>().enabled = false;
        Singleton<GameDateMgr>.GetInstance().boatId = tem;
        go.GetComponent<TweenScale>().ResetToBeginning();
        go.GetComponent<TweenScale>().PlayForward();
        SetChangeBoatUI();
    }

    /// <summary>
    /// Cost is level² × 30 + level × 500, using the level before upgrading; e.g. level 1 costs 530
    /// and level 2 costs 1120.
    /// </summary>
    void UpgradBoatClick(GameObject go)
    {
        int upNeedMoney = Singleton<GameDateMgr>.GetInstance().boatLevel * Singleton<GameDateMgr>.GetInstance().boatLevel * 30 + Singleton<GameDateMgr>.GetInstance().boatLevel * 500;

        if (Singleton<GameDateMgr>.GetInstance().Allmoney >= upNeedMoney)
        {
            Singleton<MusicMgr>.GetInstance().SetMusic("UpGradeSuss", MusicMgr.MusicType.ButtonMusic);
            GameLogical.BoatMoudleData boatData = (GameLogical.BoatMoudleData)Singleton<fileMgr>.GetInstance().GetData(Singleton<GameDateMgr>.GetInstance().boatId, CsvType.CSV_TYPE_BOAT);
            // The level is raised before the bars are recomputed, so tem is the new level − 1, the
            // same as in SetChangeBoatUI.
            Singleton<GameDateMgr>.GetInstance().boatLevel++;

            ChangeBoatParent.FindChild("Detail/BoatLevel").GetComponent<UILabel>().text = "Lv." + Singleton<GameDateMgr>.GetInstance().boatLevel;
            int tem = Singleton<GameDateMgr>.GetInstance().boatLevel - 1;
            float valu = (boatData.pull + tem * boatData.pullGrowth) / (1000.0f + tem * boatData.pullGrowth);
            m_Pulling.value = valu;
            m_Pulling.gameObject.transform.FindChild("valu").GetComponent<UILabel>().text = "+" + boatData.pullGrowth;

            valu = (boatData.flexible + tem * boatData.flexibleGrowth) / (100.0f + tem * boatData.flexibleGrowth);
            m_Flexible.value = valu;
            m_Flexible.gameObject.transform.FindChild("valu").GetComponent<UILabel>().text = "+" + boatData.flexibleGrowth;

            valu = (boatData.durable + tem * boatData.durableGrowth) / (100.0f + tem * boatData.durableGrowth);
            m_Duable.value = valu;
            m_Duable.gameObject.transform.FindChild("valu").GetComponent<UILabel>().text = "+" + boatData.durableGrowth;

            Singleton<GameDateMgr>.GetInstance().Allmoney -= upNeedMoney;
            SetMoneyUI();
        }
        else
        {
            Singleton<MusicMgr>.GetInstance().SetMusic("Button", MusicMgr.MusicType.ButtonMusic);
            // Shows a floating message with the required coin amount.
            SetTweenLable("升級需要" + upNeedMoney + "金币，金币不足");
        }
    }

    /// <summary>
    /// Calls SetBoatIdList for the current boat, then opens gift panel boatId + 1; e.g. boat 3
    /// opens panel 4.
    /// </summary>
    void BuyBoatClick(GameObject go)
    {
        Singleton<MusicMgr>.GetInstance().SetMusic("Button", MusicMgr.MusicType.ButtonMusic);

        Singleton<GameDateMgr>.GetInstance().SetBoatIdList(Singleton<GameDateMgr>.GetInstance().boatId);
        Singleton<UIManager>.GetInstance().ShowGiftPanel(Singleton<GameDateMgr>.GetInstance().boatId + 1);
    }

    /// <summary>
    /// Empties a crew slot: the slot's name is its 1-based number, and its grade code goes back to
    /// the matching reserve count; e.g. slot "3" holding code 2 adds 1 to primaryNum and sets
    /// menbersList[2] to 0.
    /// </summary>
    void ChangePlayerDown(GameObject go)
    {
        Singleton<MusicMgr>.GetInstance().SetMusic("Button", MusicMgr.MusicType.ButtonMusic);
        if (int.Parse(go.name) > menberCount) return;
        if (menbersList[int.Parse(go.name) - 1] != 0)
        {
            go.GetComponent<UISprite>().alpha = 0.0f;
            switch (menbersList[int.Parse(go.name) - 1])
            {
                case 1:
                    farmersNum++;
                    break;
                case 2:
                    primaryNum++;
                    break;
                case 3:
                    masterNum++;
                    break;
                case 4:
                    professionalNum++;
                    break;
            }
            menbersList[int.Parse(go.name) - 1] = 0;

            SetChangePlayerNum();
        }
    }

    void ChangePlayerUp(GameObject go)
    {
        Singleton<MusicMgr>.GetInstance().SetMusic("Button", MusicMgr.MusicType.ButtonMusic);
        // The codes are joined into a string, e.g. {1,0,3} gives "103"; since each code is one
        // digit, IndexOf("0") equals the array index of the first empty slot (1 here, drawn as
        // PlayerList/2).
        string strsMemberList = null;
        for (int i = 0; i < menbersList.Length; i++)
        {
            strsMemberList += menbersList[i].ToString();
        }
        if (!strsMemberList.Contains("0")) return;
        // Grade buttons "1" to "4" put that code in the first empty slot and take one from the
        // matching reserve; if that reserve is 0, a shortage message is shown instead.
        switch (go.name)
        {
            case "1":
                if (farmersNum > 0)
                {
                    ChangePlayerParent.FindChild("PlayerList/" + (strsMemberList.IndexOf("0") + 1)).gameObject.GetComponent<UISprite>().alpha = 1.0f;
                    ChangePlayerParent.FindChild("PlayerList/" + (strsMemberList.IndexOf("0") + 1)).gameObject.GetComponent<UISprite>().spriteName = "farmers";
                    menbersList[strsMemberList.IndexOf("0")] = 1;
                    farmersNum--;
                }
                else
                {
                    SetTweenLable("此级别备用选手不足");
                }
                break;
            case "2":
                if (primaryNum > 0 && strsMemberList.Contains("0"))
                {
                    // The slot is written before the sprite lookups, but those use the string
                    // built earlier, so they still point at the same slot.
                    menbersList[strsMemberList.IndexOf("0")] = 2;
                    ChangePlayerParent.FindChild("PlayerList/" + (strsMemberList.IndexOf("0") + 1)).gameObject.GetComponent<UISprite>().alpha = 1.0f;
                    ChangePlayerParent.FindChild("PlayerList/" + (strsMemberList.IndexOf("0") + 1)).gameObject.GetComponent<UISprite>().spriteName = "primary";
                    primaryNum--;
                }
                else
                {
                    SetTweenLable("此级别备用选手不足");
                }
                break;
            case "3":
                if (masterNum > 0 && strsMemberList.Contains("0"))
                {
                    menbersList[strsMemberList.IndexOf("0")] = 3;
                    ChangePlayerParent.FindChild("PlayerList/" + (strsMemberList.IndexOf("0") + 1)).gameObject.GetComponent<UISprite>().alpha = 1.0f;
                    ChangePlayerParent.FindChild("PlayerList/" + (strsMemberList.IndexOf("0") + 1)).gameObject.GetComponent<UISprite>().spriteName = "master";
                    masterNum--;
                }
                else
                {
                    SetTweenLable("此级别备用选手不足");
                }
                break;
            case "4":
                if (professionalNum > 0 && strsMemberList.Contains("0"))
                {
                    menbersList[strsMemberList.IndexOf("0")] = 4;
                    ChangePlayerParent.FindChild("PlayerList/" + (strsMemberList.IndexOf("0") + 1)).gameObject.GetComponent<UISprite>().alpha = 1.0f;
                    ChangePlayerParent.FindChild("PlayerList/" + (strsMemberList.IndexOf("0") + 1)).gameObject.GetComponent<UISprite>().spriteName = "professional";
                    professionalNum--;
                }
                else
                {
                    SetTweenLable("此级别备用选手不足");
                }
                break;
        }
        SetChangePlayerNum();
    }

    /// <summary>
    /// Shows each reserve count as "x" plus the number on grade buttons 1 to 4.
    /// </summary>
    void SetChangePlayerNum()
    {
        ChangePlayerParent.FindChild("Buttons/1/Label").GetComponent<UILabel>().text = "x" + farmersNum.ToString();
        ChangePlayerParent.FindChild("Buttons/2/Label").GetComponent<UILabel>().text = "x" + primaryNum.ToString();
        ChangePlayerParent.FindChild("Buttons/3/Label").GetComponent<UILabel>().text = "x" + masterNum.ToString();
        ChangePlayerParent.FindChild("Buttons/4/Label").GetComponent<UILabel>().text = "x" + professionalNum.ToString();
    }

    /// <summary>
    /// Starts a level: the row name gives the index into levelid, a "Scense" prefab is created
    /// under UIManager.UIParent, and every menu panel and this object are deactivated.
    /// </summary>
    void levelClick(GameObject go)
    {
        Singleton<MusicMgr>.GetInstance().SetMusic("Button", MusicMgr.MusicType.ButtonMusic);
        Singleton<GameDateMgr>.GetInstance().nowClickLevel = levelid[int.Parse(go.name) - 1];
        GameObject scenePrefab = Singleton<resourcesMgr>.GetInstance().GetGameObject("Scense");
        GameObject scene = GameObject.Instantiate(scenePrefab);
        scene.transform.parent = Singleton<UIManager>.GetInstance().UIParent;
        scene.transform.localPosition = Vector3.zero;
        scene.transform.localScale = Vector3.one;
        ShowUI(MainUIs.Null);
        gameObject.SetActive(false);

    }

    /// <summary>
    /// An unlocked chapter becomes the current one and its levels are rebuilt. A locked chapter
    /// whose previous chapter (id − 1) is unlocked stores nowClickBuyChapter and opens gift panel
    /// 13; otherwise a message asks the player to unlock the previous chapter first.
    /// </summary>
    void ChapterClick(GameObject go)
    {
        Singleton<MusicMgr>.GetInstance().SetMusic("Button", MusicMgr.MusicType.ButtonMusic);
        GameLogical.ChapterMoudleData tem = (GameLogical.ChapterMoudleData)Singleton<fileMgr>.GetInstance().GetData(int.Parse(go.name), CsvType.CSV_TYPE_CHAPTER);

        if (tem.Score <= Singleton<GameDateMgr>.GetInstance().GetScores())
        {
            Singleton<GameDateMgr>.GetInstance().nowClickChapter = int.Parse(go.name);
            SettingLevel();
            Singleton<GameDateMgr>.GetInstance().SetChapterList(int.Parse(go.name));
        }
        else
        {
            GameLogical.ChapterMoudleData tem1 = (GameLogical.ChapterMoudleData)Singleton<fileMgr>.GetInstance().GetData(int.Parse(go.name) - 1, CsvType.CSV_TYPE_CHAPTER);

            if (tem1.Score <= Singleton<GameDateMgr>.GetInstance().GetScores())
            {
                Singleton<GameDateMgr>.GetInstance().nowClickBuyChapter = int.Parse(go.name);
                Singleton<UIManager>.GetInstance().ShowGiftPanel(13);
            }
            else
            {
                SetTweenLable("积分不够,解锁前一章节");
            }

            return;

        }

    }
    /// <summary>
    /// The item id is the Get button's parent name, e.g. ItemList/7/Get opens gift panel 7;
    /// afterwards the counters and shop state are read again from GameDateMgr.
    /// </summary>
    void ShopBuyClick(GameObject go)
    {
        Singleton<MusicMgr>.GetInstance().SetMusic("Button", MusicMgr.MusicType.ButtonMusic);

        Singleton<UIManager>.GetInstance().ShowGiftPanel(int.Parse(go.transform.parent.name));

        SetMoneyUI();
        SetBloodUI();
        SettingShop();
    }

    /// <summary>
    /// Opens gift panel 9, then refreshes the money label.
    /// </summary>
    public void AddMoneyClick(GameObject go)
    {
        Singleton<UIManager>.GetInstance().ShowGiftPanel(9);

        SetMoneyUI();
    }

    /// <summary>
    /// Opens gift panel 10, then refreshes the energy label.
    /// </summary>
    public void AddBloodClick(GameObject go)
    {
        Singleton<UIManager>.GetInstance().ShowGiftPanel(10);

        SetBloodUI();
    }

    void AddMoney(int num)
    {
        Singleton<GameDateMgr>.GetInstance().Allmoney += num;
        SetMoneyUI();
    }

    /// <summary>
    /// Public copy of the Buy and Upgrade toggle from SetChangeBoatUI, so code outside this class
    /// can refresh it after a purchase.
    /// </summary>
    public void SetBoatBuyBotton()
    {
        ChangeBoatParent.FindChild("Bottons/Buy").gameObject.SetActive(!Singleton<GameDateMgr>.GetInstance().GetBoatIdList(Singleton<GameDateMgr>.GetInstance().boatId));
        ChangeBoatParent.FindChild("Bottons/Upgrade").gameObject.SetActive(Singleton<GameDateMgr>.GetInstance().GetBoatIdList(Singleton<GameDateMgr>.GetInstance().boatId));
    }

    public void SetMoneyUI()
    {
        TopRight.FindChild("Money").GetComponent<UILabel>().text = Singleton<GameDateMgr>.GetInstance().Allmoney.ToString();
    }

    public void SetBloodUI()
    {
        // The energy value comes from GetBlood.
        TopRight.FindChild("Blood").GetComponent<UILabel>().text = Singleton<GameDateMgr>.GetInstance().GetBlood().ToString();
    }

    void SetTweenLable(string s)
    {
        StartCoroutine(GoTweenLable(1, s));
    }

    /// <summary>
    /// Puts the message on TweenLable at alpha 0, restarts its TweenAlpha forward, and after t
    /// seconds (1 from SetTweenLable) sets alpha back to 0.
    /// </summary>
    IEnumerator GoTweenLable(float t,string s)
    {
        TweenLable.alpha = 0;
        TweenLable.text = s;
        TweenAlpha ta = TweenLable.gameObject.GetComponent<TweenAlpha>();
        ta.ResetToBeginning();
        ta.PlayForward();
        yield return new WaitForSeconds(t);
        TweenLable.alpha = 0;
    }


    static Dictionary<string, int> testDic;

    static Dictionary<string, int> publishDic;
}
