/*
 * Holds references to UI objects and drives shared UI behaviour: floating buff text, the player's
 * animation speed, the user id label and the gift purchase flow. Init must run first, since
 * SetData locates the UI camera and gift panel that later calls use. A gift passes through
 * ShowGiftPanel, which stores its id in GameDateMgr, then BuyGift, which turns that id into a
 * product code for the SDK, and ReceiveGift, which grants the reward for the same id and refreshes
 * the UI. Most game state is read from and written to the GameDateMgr singleton.
 */
using UnityEngine;

public class UIManager : Singleton<UIManager>
{
    /// <summary>
    /// 选择对象
    /// </summary>
    public Transform UIParent;

    public SceneManager sceneManager;

    /// <summary>
    /// Must carry both a UILabel and a TweenAlpha, since ShowBuffText and Finich fetch both from
    /// it.
    /// </summary>
    public Transform m_Show;

    public Transform camera;

    public SceneManager sceenPanel;

    public Transform m_LifeGride;

    public UILabel m_time;

    /// <summary>
    /// Set by SetData from the Gift child of the UI camera; ShowGiftPanel and ReceiveGift use it.
    /// </summary>
    public Gift giftClass;

    /// <summary>
    /// May be null where ReceiveGift checks it, but must be set whenever isShowResult is true,
    /// since the result step calls Result on it.
    /// </summary>
    public SceneUI sceneUIClass;

    /// <summary>
    /// Must be set before ReceiveGift runs, which refreshes money and blood through it for every
    /// gift id.
    /// </summary>
    public MainUI mainUIClass;

    public SDKMgr sdkmanager;
    /// <summary>
    /// 初始化数据面板
    /// </summary>
    public void Init()
    {
        SetData();
        // SDKMgr is looked up on the object named GameMain(Clone); if no such object exists,
        // GetComponent is called on null and throws.
        sdkmanager = GameObject.Find("GameMain(Clone)").GetComponent<SDKMgr>();
    }
    /// <summary>
    /// 设置数据
    /// </summary>
    public void SetData()
    {
        camera = GameObject.Find("UI Root/Camera").transform;
        UIParent = GameObject.Find("UI Root/Camera").transform;

        // The Gift component must sit on a child named Gift directly under the UI camera.
        giftClass = UIParent.FindChild("Gift").GetComponent<Gift>();
    }

    public void SoundVolumeSet()
    {

    }

    /// <summary>
    /// 是否在活动区域内
    /// </summary>
    /// <param name="pos"></param>
    /// <param name="MoveX"></param>
    /// <param name="MoveY"></param>
    /// <returns></returns>
    public bool InSideRang(ref Vector3 pos, ref float MoveX, ref float MoveY)
    {
              
        return false;
    }
    /// <summary>
    /// 判断坐标是否在两点的右侧
    /// </summary>
    /// <param name="p"></param>
    /// <param name="p1"></param>
    /// <param name="p2"></param>
    /// <param name="onRingt">在右侧返回true</param>
    /// <returns></returns>
    private bool OnLineRight(ref Vector3 p,Vector3 p1, Vector3 p2,bool onRingt, ref float MoveX, ref float MoveY)
    {
        // v is the cross product of p1→p2 with p1→p; negative means p lies right of the direction
        // p1 to p2. Example: p1=(0,0), p2=(1,0), p=(0.5,-1) gives v = -1·1 - 0·0.5 = -1.
        float v = (p.y - p1.y) * (p2.x - p1.x) - (p2.y - p1.y) * (p.x - p1.x);
        if (onRingt)
        {
            if (v < 0f)
            {
                // Snaps p onto the line at its own x, keeping x; in the example p.y becomes 0.
                // p2.x must differ from p1.x, or the division is by zero.
                p.y = (p.x - p1.x) * (p2.y - p1.y) / (p2.x - p1.x) + p1.y;
                MoveY = 0f;
                MoveX = 0f;
                return true;
            }
            else
                return false;
        }
        else
        {
            // Mirror case: with onRingt false, points on the left side (v > 0) are clamped
            // instead.
            if (v > 0)
            {
                p.y = (p.x - p1.x) * (p2.y - p1.y) / (p2.x - p1.x) + p1.y;
                MoveY = 0f;
                MoveX = 0f;
                return true;
            }
            else
                return false;
        }

    }

    public void ShowBuffText(int type)
    {
        m_Show.gameObject.SetActive(true);
        // Values 1 to 5 match ItemSkillType and 0 means the life cap was reached; any other value
        // keeps the label's previous text but still plays the fade.
        switch (type)
        {
            case (int)ItemSkillType.scaleItem: m_Show.GetComponent<UILabel>().text = "缩小";
                break;
            case (int)ItemSkillType.wudi: m_Show.GetComponent<UILabel>().text = "无敌";
                break;
            case (int)ItemSkillType.addBlood: m_Show.GetComponent<UILabel>().text = "生命+1";
                break;
            case (int)ItemSkillType.stopShooot: m_Show.GetComponent<UILabel>().text = "停止射击";
                break;
            case (int)ItemSkillType.redussShoot: m_Show.GetComponent<UILabel>().text = "减少炮塔";
                break;
            case 0: m_Show.GetComponent<UILabel>().text = "已达生命上限";
                break;
        }
        m_Show.gameObject.SetActive(true);
        TweenAlpha tween = m_Show.GetComponent<TweenAlpha>();
        tween.PlayForward();
        // Finich runs when the fade finishes, hiding the label and rewinding the tween.
        EventDelegate.Add(tween.onFinished, Finich);
    }
    public void Finich()
    {
        // Hiding, zeroing alpha and rewinding leave the label ready for the next ShowBuffText to
        // fade in from the start.
        m_Show.gameObject.SetActive(false);
        m_Show.GetComponent<UILabel>().alpha = 0;
        m_Show.GetComponent<TweenAlpha>().ResetToBeginning();

    }
    public void DescriptFinish()
    {
        // Loads the scene named main through the legacy Application.LoadLevel call.
        Application.LoadLevel("main");
    }
    public void ReSetId()
    {
        // The id label is looked up under the main camera; its text is written only when userId is
        // non-empty, otherwise the label keeps its current text.
        if (Camera.main.transform.FindChild("Main/id") != null)
        {
            if (string.IsNullOrEmpty(Singleton<GameDateMgr>.GetInstance().userId))
            {

            }
            else
            {
                Camera.main.transform.FindChild("Main/id").GetComponent<UILabel>().text = Singleton<GameDateMgr>.GetInstance().userId;
            }
        }
        else
        {
            Debug.Log("Error no id Lable");
        }

    }
    /// <summary>
    /// 设置动画帧数目
    /// </summary>
    public void SetAnimationFrame(int i)
    {
        // Every child path below must exist under the player object, otherwise GetComponent is
        // called on a null result and throws.
        GameObject player = Singleton<GameLogical.GameEnitity.EnitityMgr>.GetInstance().GetPlayer().m_object;
        UISpriteAnimation w2 = player.transform.FindChild("Waterfloor2/watk2").GetComponent<UISpriteAnimation>();
        UISpriteAnimation w3 = player.transform.FindChild("Waterfloor1/watk3").GetComponent<UISpriteAnimation>();
        UISpriteAnimation w4 = player.transform.FindChild("Waterfloor3/watk3").GetComponent<UISpriteAnimation>();
        UISpriteAnimation m1 = player.transform.FindChild("Player/man1").GetComponent<UISpriteAnimation>();
        UISpriteAnimation m2 = player.transform.FindChild("Player/man2").GetComponent<UISpriteAnimation>();
        UISpriteAnimation m3 = player.transform.FindChild("Player/man3").GetComponent<UISpriteAnimation>();
        UISpriteAnimation m4 = player.transform.FindChild("Player/man4").GetComponent<UISpriteAnimation>();
        UISpriteAnimation d1 = player.transform.FindChild("Drug/man2").GetComponent<UISpriteAnimation>();
        w2.framesPerSecond = i;
        w3.framesPerSecond = i;
        w4.framesPerSecond = i;
        m1.framesPerSecond = i;
        m2.framesPerSecond = i;
        m3.framesPerSecond = i;
        m4.framesPerSecond = i;
        d1.framesPerSecond = i;
    }
    /// <summary>
    /// Shows the gift panel.
    /// </summary>
    public void ShowGiftPanel(int giftid )
    {
        // The id is stored before the panel opens; BuyGift and ReceiveGift later read GiftID to
        // choose the product code and the reward.
        Singleton<GameDateMgr>.GetInstance().GiftID = giftid;
        giftClass.Inist();
    }
     
    /// <summary>
    /// Buys the gift.
    /// </summary>
    public void BuyGift()
    {
        string bg = string.Empty;
        // Pads the id to a three-character product code: 7 gives 007 and 12 gives 012; ids of 100
        // or more get only one zero, so 100 gives 0100.
        if(Singleton<GameDateMgr>.GetInstance().GiftID<10)
        {
            bg = "00" + Singleton<GameDateMgr>.GetInstance().GiftID;
        }
        else
        {
            bg = "0" + Singleton<GameDateMgr>.GetInstance().GiftID;
        }
        // Only starts the payment; rewards are granted in ReceiveGift, not here.
        SDKMgr.ME.GoToPay(bg);
    }
    /// <summary>
    /// Cancles the gift.
    /// </summary>
    public void CancleGift()
    {
        // Restores normal game speed, then shows a pending result screen once and clears its flag.
        Time.timeScale = 1.0f;
        if(Singleton<GameDateMgr>.GetInstance().isShowResult)
        {
            Singleton<UIManager>.GetInstance().sceneUIClass.Result();
            Singleton<GameDateMgr>.GetInstance().isShowResult = false;
        }
    }
    /// <summary>
    /// Receives the gift.
    /// </summary>
    public void ReceiveGift()
    {
        Time.timeScale = 1.0f;
        // isBuyGold stays true while the reward is applied and is cleared after the switch.
        Singleton<GameDateMgr>.GetInstance().isBuyGold = true;
        // Ids 1 to 14 each grant a reward; any other id grants nothing but still closes the panel
        // and refreshes the UI below.
        switch (Singleton<GameDateMgr>.GetInstance().GiftID)
        {
            case 1:
                Singleton<GameDateMgr>.GetInstance().Allmoney += 1000;
                Singleton<GameDateMgr>.GetInstance().bigSpeedUpCount++;
                Singleton<GameDateMgr>.GetInstance().drungCount++;
                if (Singleton<GameDateMgr>.GetInstance().isBuyTodayFirstGift)
                {
                    Singleton<GameDateMgr>.GetInstance().isBuyTodayFirstGift = false;
                }
                break;
            case 2: Singleton<GameDateMgr>.GetInstance().Allmoney += 1000;
                Singleton<GameDateMgr>.GetInstance().bigSpeedUpCount+=2;
                Singleton<GameDateMgr>.GetInstance().drungCount+=2;
                break;
            case 3: Singleton<GameDateMgr>.GetInstance().Allmoney += 10000;
                Singleton<GameDateMgr>.GetInstance().bigSpeedUpCount += 10;
                Singleton<GameDateMgr>.GetInstance().speedUpCount += 10;
                Singleton<GameDateMgr>.GetInstance().drungCount+=10;
                break;
            // Gifts 4 and 5 unlock boats 3 and 4, set their bought flag and refresh the boat buy
            // buttons.
            case 4: Singleton<GameDateMgr>.GetInstance().SetBoatIdList(3);
                Singleton<GameDateMgr>.GetInstance().isBuyBoat3 = true;
                mainUIClass.SetBoatBuyBotton();
                break;
            case 5: Singleton<GameDateMgr>.GetInstance().SetBoatIdList(4);
                Singleton<GameDateMgr>.GetInstance().isBuyBoat4 = true;
                mainUIClass.SetBoatBuyBotton();
                break;
            case 6: Singleton<GameDateMgr>.GetInstance().isDoubleGold = true;
                break;
            case 7: Singleton<GameDateMgr>.GetInstance().bigSpeedUpCount += 6;
                // The scene UI may not exist, so its buttons are refreshed only when it is set.
                if(sceneUIClass!=null)
                {
                    sceneUIClass.SetButtonValu();
                }
                break;
            case 8:
                Singleton<GameDateMgr>.GetInstance().drungCount += 6;
                if (sceneUIClass != null)
                {
                    sceneUIClass.SetButtonValu();
                }
                break;
            case 9: Singleton<GameDateMgr>.GetInstance().Allmoney += 5000;
                break;
            case 10: Singleton<GameDateMgr>.GetInstance().AddBlood(50, true);
                break;
            case 11: Singleton<GameDateMgr>.GetInstance().isBuyLottery = true;
                break;
            case 12: Singleton<GameDateMgr>.GetInstance().isBuyDaySign = true;
                break;
            case 13:
                // Chapter purchase: the chapter the player clicked is read from the chapter CSV
                // data, its Score is spent through BuyChapterScore, then the chapter is unlocked
                // and the level list redrawn.
                int i = Singleton<GameDateMgr>.GetInstance().nowClickBuyChapter;
                GameLogical.ChapterMoudleData cc = (GameLogical.ChapterMoudleData)(object)Singleton<common.fileMgr>.GetInstance().GetData(i, common.CsvType.CSV_TYPE_CHAPTER);
                Singleton<GameDateMgr>.GetInstance().BuyChapterScore(cc.Score);
                Singleton<GameDateMgr>.GetInstance().SetChapterList(i);
                mainUIClass.SettingLevel();
                break;
            //加速道具4,礼包中买
            case 14:
                Singleton<GameDateMgr>.GetInstance().speedUpCount+=4;
                if (sceneUIClass != null)
                {
                    sceneUIClass.SetButtonValu();
                }
                break;
        }

        // Closing the panel and refreshing money and blood happen for every id, after the flag is
        // cleared.
        Singleton<GameDateMgr>.GetInstance().isBuyGold = false;
        Singleton<UIManager>.GetInstance().giftClass.Close();
        Singleton<UIManager>.GetInstance().mainUIClass.SetMoneyUI();
        Singleton<UIManager>.GetInstance().mainUIClass.SetBloodUI();
        // As in CancleGift, a pending result screen is shown once and its flag reset.
        if(Singleton<GameDateMgr>.GetInstance().isShowResult)
        {
            Singleton<UIManager>.GetInstance().sceneUIClass.Result();
            Singleton<GameDateMgr>.GetInstance().isShowResult = false;
        }

    }
}
