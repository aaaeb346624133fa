/*
 * Drives the in-level HUD and the end-of-level flow. inist must run first: it reads the target
 * distance and the energy and blood maximums, resets the bars and labels, wires the skill buttons
 * and registers this instance with UIManager. UpdateData then moves the distance bar and, while an
 * energy boost runs, drains the energy bar over 3 seconds. SetScenesUI redraws blood and energy
 * and can start a loss or an energy boost. Result pauses the game, scores the level and offers a
 * gift one real-time second later; BackMain, NextLevel and AgainLevel tear the level down by
 * object name.
 */
using UnityEngine;
using System.Collections;
using AppUtility;
using common;
using GameLogical;
using GameLogical.GameEnitity;
public class SceneUI : MonoBehaviour 
{
    /// <summary>
    /// Parent of the percentage, distance and rank labels. It is found in inist and used by the
    /// update methods, so those methods need inist to have run.
    /// </summary>
    private Transform valu;
    /// <summary>
    /// Level length from the level table. UpdateData divides the distance travelled by it to get
    /// progress, where 1 or more means the finish.
    /// </summary>
    private int targetDistance;
    /// <summary>
    /// Energy is counted out of this fixed 100, so a changeEnergy of 100 fills the bar.
    /// </summary>
    private int maxEnergy;
    /// <summary>
    /// The player's duable value; the current canHitCount divided by this gives the blood fraction.
    /// </summary>
    private int maxBlood;
    /// <summary>
    /// Set once the finish is reached, so the win path in UpdateData runs only one time.
    /// </summary>
    private bool lockUpdate;
    /// <summary>
    /// Seconds since the energy boost began; UpdateData uses it to drive the 3-second drain.
    /// </summary>
    float m_EnergyTime;
    /// <summary>
    /// True from the moment energy fills until the drain ends. While it is set, SetScenesUI leaves
    /// the energy bar to UpdateData.
    /// </summary>
    bool m_SpeedUpEnergy;

    void Start () 
    {
	
	}

    /// <summary>
    /// Resets the HUD for a new level. All four handlers registered here go to ButtonClick, which
    /// tells the buttons apart by GameObject name.
    /// </summary>
    public void inist()
    {
        transform.FindChild("Result").gameObject.SetActive(false);

        // Read from the table row of the currently chosen level; NextLevel changes that id before
        // a new scene is built.
        targetDistance = ((LevelMoudleData)Singleton<fileMgr>.GetInstance().GetData(Singleton<GameDateMgr>.GetInstance().nowClickLevel, CsvType.CSV_TYPE_LEVEL)).Length;

        UIEventListener.Get(transform.FindChild("Skill/SpeedUp").gameObject).onClick += ButtonClick;
        UIEventListener.Get(transform.FindChild("Skill/SpeedUp2").gameObject).onClick += ButtonClick;
        UIEventListener.Get(transform.FindChild("Skill/Drug").gameObject).onClick += ButtonClick;
        UIEventListener.Get(transform.FindChild("Result").gameObject).onClick += ButtonClick;
        transform.FindChild("Energy").GetComponent<UISlider>().value = 0;
        transform.FindChild("Blood").GetComponent<UISlider>().value = 1;
        transform.FindChild("Distance").GetComponent<UISlider>().value = 0;
        valu = transform.FindChild("Valu");
        valu.FindChild("Energy").GetComponent<UILabel>().text = "0%";
        valu.FindChild("Blood").GetComponent<UILabel>().text = "100%";
        valu.FindChild("dis").GetComponent<UILabel>().text = targetDistance.ToString();
        maxEnergy = 100;
        maxBlood = Singleton<EnitityMgr>.GetInstance().GetPlayer().m_data.duable;
        // Registers this HUD so that other code can reach it through UIManager.
        Singleton<UIManager>.GetInstance().sceneUIClass = this;

        // Counts are shown as "x" followed by the number, the same format SetButtonValu uses when
        // it redraws them after each use.
        transform.FindChild("Skill/SpeedUp/Label").GetComponent<UILabel>().text = "x" + Singleton<GameDateMgr>.GetInstance().bigSpeedUpCount;
        transform.FindChild("Skill/SpeedUp2/Label").GetComponent<UILabel>().text = "x" + Singleton<GameDateMgr>.GetInstance().speedUpCount;
        transform.FindChild("Skill/Drug/Label").GetComponent<UILabel>().text = "x" + Singleton<GameDateMgr>.GetInstance().drungCount;
    }

    /// <summary>
    /// Called with elapsed time and distance travelled. Example: a dis of 450 with a targetDistance
    /// of 500 puts 0.9 on the distance bar; at 500 or more, the win runs once.
    /// </summary>
    public void UpdateData(float time,float dis)
    {
        // This local hides the valu field, so the label parent is reached below as this.valu.
        float valu = dis / (targetDistance);



        if(valu >= 1 && !lockUpdate)
        {
            // The win is recorded before Result runs, because Result chooses the panel and the
            // rewards from isWin.
            Singleton<GameDateMgr>.GetInstance().isWin = true;
            Singleton<MusicMgr>.GetInstance().SetMusic("Win", MusicMgr.MusicType.BgMusic, false);
            Result();
            lockUpdate = true;
        }

        transform.FindChild("Distance").GetComponent<UISlider>().value = valu;

        // The rank shown is m_FrontNum plus one, so 0 gives "No.1".
        this.valu.FindChild("Rank").GetComponent<UILabel>().text = "No." + (Singleton<GameDateMgr>.GetInstance().m_FrontNum + 1).ToString();


        // Energy drain after a full bar: elapsed time adds up and the bar falls linearly over 3
        // seconds. For example, 1.5 s gives 1 - 0.5 = 0.5 and the label "50.00%".
        if(m_SpeedUpEnergy)
        {
            m_EnergyTime += time;
            if(m_EnergyTime < 3f)
            {
                float v = m_EnergyTime / 3f;
                v = 1f - v;
                this.valu.FindChild("Energy").GetComponent<UILabel>().text = (v * 100).ToString("f2") + "%";
                transform.FindChild("Energy").GetComponent<UISlider>().value = v;
            }
            else
            {
                // Ending the drain and zeroing changeEnergy hands the bar back to SetScenesUI,
                // which then shows it refilling from 0%.
                m_SpeedUpEnergy = false;
                Singleton<GameDateMgr>.GetInstance().changeEnergy = 0;
            }
        }
    }


    #region ButtonClick
    /// <summary>
    /// Dispatches on the clicked object's name. When an item count is 0 or less, the matching gift
    /// panel opens, the game is paused, and nothing else happens. When a speed-up is still cooling
    /// down (SpeedUpCd is not 0), the click does nothing and the count is kept.
    /// </summary>
    public void ButtonClick(GameObject go)
    {
        if (go.name.Equals("SpeedUp"))
        {

            // Only this button plays the click sound.
            Singleton<MusicMgr>.GetInstance().SetMusic("Button", MusicMgr.MusicType.ButtonMusic, false);
            if(Singleton<GameDateMgr>.GetInstance().bigSpeedUpCount <= 0)
            {
                Singleton<UIManager>.GetInstance().ShowGiftPanel(7);
                Time.timeScale = 0;
                return;
            }

            if (Singleton<EnitityMgr>.GetInstance().GetPlayer().m_data.SpeedUpCd == 0)
            {

                // The count is spent and its label redrawn before the boost is applied.
                Singleton<GameDateMgr>.GetInstance().bigSpeedUpCount--;
                SetButtonValu();
                
                // Boost setup: cooldown 3, speed value 50 on both the player data and GameDateMgr,
                // and the player's SpeedUp child shown. SetScenesUI applies the same values when
                // energy fills.
                Singleton<EnitityMgr>.GetInstance().GetPlayer().m_petAIData.SpeedUpCD = 0;
                Singleton<EnitityMgr>.GetInstance().GetPlayer().m_data.SpeedUpCd = 3;
                Singleton<EnitityMgr>.GetInstance().GetPlayer().m_data.SpeedUpValu = 50;
                Singleton<GameDateMgr>.GetInstance().changeSpeed = 50;
                Singleton<EnitityMgr>.GetInstance().GetPlayer().m_object.transform.FindChild("SpeedUp").gameObject.SetActive(true);
                Singleton<UIManager>.GetInstance().SetAnimationFrame(24);


                // Starts the cooldown display on this button's sprite.
                transform.FindChild("Skill/SpeedUp/Sprite").GetComponent<GoCD>().inist();
            }
        }
        else if (go.name.Equals("SpeedUp2"))
        {
            
            if(Singleton<GameDateMgr>.GetInstance().speedUpCount <= 0)
            {
                Singleton<UIManager>.GetInstance().ShowGiftPanel(14);
                Time.timeScale = 0;
                return;
            }

            if(Singleton<EnitityMgr>.GetInstance().GetPlayer().m_data.SpeedUpCd == 0)
            {

                Singleton<GameDateMgr>.GetInstance().speedUpCount--;
                SetButtonValu();

                Singleton<EnitityMgr>.GetInstance().GetPlayer().m_petAIData.SpeedUpCD = 0;
                Singleton<EnitityMgr>.GetInstance().GetPlayer().m_data.SpeedUpCd = 3;
                // The same as SpeedUp, but with value 20 and with no animation frame change or
                // click sound.
                Singleton<EnitityMgr>.GetInstance().GetPlayer().m_data.SpeedUpValu = 20;
                Singleton<EnitityMgr>.GetInstance().GetPlayer().m_object.transform.FindChild("SpeedUp").gameObject.SetActive(true);
                Singleton<GameDateMgr>.GetInstance().changeSpeed = 20;
                transform.FindChild("Skill/SpeedUp2/Sprite").GetComponent<GoCD>().inist();
            }
        }

        // A separate if, not part of the chain above. The names all differ, so at most one branch
        // runs per click.
        if (go.name.Equals("Drug"))
        {
            
            if(Singleton<GameDateMgr>.GetInstance().drungCount <= 0)
            {
                Singleton<UIManager>.GetInstance().ShowGiftPanel(8);
                Time.timeScale = 0;
                return;
            }

            // The bomb has no cooldown check here: each click with a count above 0 spends one and
            // sends the message.
            Singleton<GameDateMgr>.GetInstance().drungCount--;
            SetButtonValu();

            PlayerGetMessage message = new PlayerGetMessage();
            // Message type 2 is the bomb: PlayerShootState hits the boats ahead.
            message.type = 2;
            Singleton<EnitityMgr>.GetInstance().GetPlayer().OnMessage(message);
            transform.FindChild("Skill/Drug/Sprite").GetComponent<GoCD>().inist();
        }
        else if (go.name.Equals("Result"))
        {
            // The Result root itself is clickable and returns to the main menu.
            BackMain();
        }
    }


    #endregion


    /// <summary>
    /// Redraws blood and energy from the player and GameDateMgr. Example: a canHitCount of 3 with a
    /// maxBlood of 5 gives 0.6 and "60.00%".
    /// </summary>
    public void SetScenesUI()
    {
        float blood = (float)Singleton<EnitityMgr>.GetInstance().GetPlayer().m_data.canHitCount / (float)maxBlood;
        // At zero or below, the level is lost. A gift panel is offered while gift 4 or 5 is still
        // available; otherwise the result screen opens directly.
        if(blood <= 0)
        {
           
            Singleton<GameDateMgr>.GetInstance().isWin = false;
            Singleton<MusicMgr>.GetInstance().SetMusic("Lose", MusicMgr.MusicType.BgMusic, false);
            // Gift ids are kept in a comma-separated string and bought items are cut out. For
            // example, isBuyBoat3 turns "4,5" into ",5", which splits to just "5".
            string allgift = "4,5";
            if(Singleton<GameDateMgr>.GetInstance().isBuyBoat3)
            {
                allgift = allgift.Replace("4", string.Empty);
            }

            if(Singleton<GameDateMgr>.GetInstance().isBuyBoat4)
            {
                allgift = allgift.Replace("5", string.Empty);
            }

            string[] gift = allgift.Split(new string[]{","},System.StringSplitOptions.RemoveEmptyEntries);

            if(gift.Length != 0)
            {
                int num = Random.Range(0, gift.Length);
                // isShowResult is set along with the panel, and Result is not called on this path.
                Singleton<GameDateMgr>.GetInstance().isShowResult = true;
                Singleton<UIManager>.GetInstance().ShowGiftPanel(int.Parse(gift[num]));
                Time.timeScale = 0;
            }
            else
            {
                Result();
            }
        }
        transform.FindChild("Blood").GetComponent<UISlider>().value = blood;
        this.valu.FindChild("Blood").GetComponent<UILabel>().text = (blood * 100).ToString("f2") + "%";


        // Skipped during the drain, since UpdateData owns the energy bar then.
        if(!m_SpeedUpEnergy)
        {
            float energy = (float)Singleton<GameDateMgr>.GetInstance().changeEnergy / (float)maxEnergy;

            // Full energy, for example a changeEnergy of 100 out of maxEnergy 100, starts the
            // 3-second drain and the same boost as the SpeedUp button, without spending
            // bigSpeedUpCount.
            if(energy >= 1)
            {
                m_SpeedUpEnergy = true;
                m_EnergyTime = 0;

                Singleton<EnitityMgr>.GetInstance().GetPlayer().m_petAIData.SpeedUpCD = 0;
                Singleton<EnitityMgr>.GetInstance().GetPlayer().m_data.SpeedUpCd = 3;
                Singleton<EnitityMgr>.GetInstance().GetPlayer().m_data.SpeedUpValu = 50;
                Singleton<GameDateMgr>.GetInstance().changeSpeed = 50;
                Singleton<EnitityMgr>.GetInstance().GetPlayer().m_object.transform.FindChild("SpeedUp").gameObject.SetActive(true);
                Singleton<UIManager>.GetInstance().SetAnimationFrame(24);
            }

            this.valu.FindChild("Energy").GetComponent<UILabel>().text = (energy * 100).ToString("f2") + "%";
            transform.FindChild("Energy").GetComponent<UISlider>().value = energy;
        }

    }

    /// <summary>
    /// Pauses the game, scores the level and shows the win or lose panel according to isWin. Stars:
    /// 3 when the level's MaxHit equals the player's StarMaxHit, 2 when StarMaxHit is above 0, and
    /// 1 otherwise.
    /// </summary>
    public void Result()
    {
        Time.timeScale = 0;
        int starNum = 0;
        LevelMoudleData moudleData = (LevelMoudleData)Singleton<fileMgr>.GetInstance().GetData(Singleton<GameDateMgr>.GetInstance().nowClickLevel, CsvType.CSV_TYPE_LEVEL);

        if (moudleData.MaxHit == Singleton<EnitityMgr>.GetInstance().GetPlayer().m_data.StarMaxHit)
        {
            starNum = 3;
        }
        else if(Singleton<EnitityMgr>.GetInstance().GetPlayer().m_data.StarMaxHit > 0)
        {
            starNum = 2;
        }
        else
        {
            starNum = 1;
        }


        transform.FindChild("Result").gameObject.SetActive(true);
        #region 不同情况。事件不一样
        // Again and Next resume time and rebuild the level, while both Back buttons leave to the
        // main menu.
        UIEventListener.Get(transform.FindChild("Result/Lose/Again").gameObject).onClick += AgainLevel;
        UIEventListener.Get(transform.FindChild("Result/Lose/Back").gameObject).onClick += BackMain;
        UIEventListener.Get(transform.FindChild("Result/Win/Next").gameObject).onClick += NextLevel;
        UIEventListener.Get(transform.FindChild("Result/Win/Back").gameObject).onClick += BackMain;
        #endregion
        transform.FindChild("Result/Win").gameObject.SetActive(Singleton<GameDateMgr>.GetInstance().isWin);
        transform.FindChild("Result/Lose").gameObject.SetActive(!Singleton<GameDateMgr>.GetInstance().isWin);
        // Only a win pays out: the score and money for the star count are added to GameDateMgr,
        // and the star sprites s2 and s3 are set to match.
        if (Singleton<GameDateMgr>.GetInstance().isWin)
        {
            // The win panel always shows rank 1.
            transform.FindChild("Result/Win/Rank").GetComponent<UILabel>().text = "1";
            if(starNum == 3)
            {
                transform.FindChild("Result/Win/Score").GetComponent<UILabel>().text = moudleData.StarScore3.ToString();
                transform.FindChild("Result/Win/Monry").GetComponent<UILabel>().text = moudleData.MoneyReceive3.ToString();
                Singleton<GameDateMgr>.GetInstance().Allmoney += moudleData.MoneyReceive3;
                Singleton<GameDateMgr>.GetInstance().AddScore(moudleData.StarScore3);
                transform.FindChild("Result/Win/s2").GetComponent<UISprite>().spriteName = "sing";
                transform.FindChild("Result/Win/s3").GetComponent<UISprite>().spriteName = "sing";

            }
            else if(starNum == 2)
            {
                transform.FindChild("Result/Win/Score").GetComponent<UILabel>().text = moudleData.StarScore2.ToString();
                transform.FindChild("Result/Win/Monry").GetComponent<UILabel>().text = moudleData.MoneyReceive2.ToString();
                Singleton<GameDateMgr>.GetInstance().Allmoney += moudleData.MoneyReceive2;
                Singleton<GameDateMgr>.GetInstance().AddScore(moudleData.StarScore2);
                transform.FindChild("Result/Win/s2").GetComponent<UISprite>().spriteName = "sing";
                transform.FindChild("Result/Win/s3").GetComponent<UISprite>().spriteName = "sing2";
            }
            else
            {
                transform.FindChild("Result/Win/Score").GetComponent<UILabel>().text = moudleData.StarScore1.ToString();
                transform.FindChild("Result/Win/Monry").GetComponent<UILabel>().text = moudleData.MoneyReceive1.ToString();
                Singleton<GameDateMgr>.GetInstance().Allmoney += moudleData.MoneyReceive1;
                Singleton<GameDateMgr>.GetInstance().AddScore(moudleData.StarScore1);
                transform.FindChild("Result/Win/s2").GetComponent<UISprite>().spriteName = "sing2";
                transform.FindChild("Result/Win/s3").GetComponent<UISprite>().spriteName = "sing2";
            }

            // Stores the star count for the level just played, by its row in the chapter.
            int firstLevel = ((ChapterMoudleData)Singleton<fileMgr>.GetInstance().GetData(Singleton<GameDateMgr>.GetInstance().nowClickChapter, CsvType.CSV_TYPE_CHAPTER)).levelIds[0];
            // The row index is the level id minus the chapter's first level id, plus one. For
            // example, level 103 in a chapter starting at 101 gives row 3.
            Singleton<GameDateMgr>.GetInstance().SetLevelList(Singleton<GameDateMgr>.GetInstance().nowClickLevel - firstLevel + 1, starNum);
        }
        else
        {
            // A loss shows the current rank and 0 money, and adds nothing to the totals.
            transform.FindChild("Result/Lose/Rank").GetComponent<UILabel>().text = (Singleton<GameDateMgr>.GetInstance().m_FrontNum + 1).ToString();
            transform.FindChild("Result/Lose/Monry").GetComponent<UILabel>().text = "0";
        }

        // The wait runs in real time, since timeScale was just set to 0.
        StartCoroutine(WaitForTime(1));

    }

    /// <summary>
    /// Waits t seconds regardless of timeScale, then offers a gift. Deactivating this GameObject,
    /// as BackMain, NextLevel and AgainLevel do, stops the coroutine before ShowGift runs.
    /// </summary>
    public IEnumerator WaitForTime(float t)
    {
        yield return new WaitForSecondsRealtime(t);
        ShowGift();

    }

    public void ShowGift()
    {
        // Bought items are removed as in SetScenesUI; for example, isBuyBoat3 and isDoubleGold
        // leave "5" and "10". Id 10 contains none of the removed digits, so the list is never
        // empty, and Random.Range, whose upper bound is exclusive, always picks a valid index.
        string allgift = "4,5,6,10";
        if (Singleton<GameDateMgr>.GetInstance().isBuyBoat3)
        {
            allgift = allgift.Replace("4", string.Empty);
        }

        if (Singleton<GameDateMgr>.GetInstance().isBuyBoat4)
        {
            allgift = allgift.Replace("5", string.Empty);
        }

        if(Singleton<GameDateMgr>.GetInstance().isDoubleGold)
        {
            allgift = allgift.Replace("6",string.Empty);
        }

        string[] gift = allgift.Split(new string[] { "," }, System.StringSplitOptions.RemoveEmptyEntries);

        int num = Random.Range(0, gift.Length);
        Singleton<UIManager>.GetInstance().ShowGiftPanel(int.Parse(gift[num]));
    }

    /// <summary>
    /// Click-handler form for UIEventListener; the clicked object is ignored.
    /// </summary>
    public void BackMain(GameObject go)
    {
        BackMain();
    }

    /// <summary>
    /// Hides this HUD, destroys the level instances by their clone names, clears all entities and
    /// reinitialises the main menu. Unity applies Destroy at the end of the frame.
    /// </summary>
    public void BackMain()
    {
        gameObject.SetActive(false);
        Destroy(Singleton<UIManager>.GetInstance().UIParent.FindChild("Scense(Clone)").gameObject);
        Destroy(Singleton<UIManager>.GetInstance().UIParent.FindChild("GragonBoat(Clone)").gameObject);
        Singleton<EnitityMgr>.GetInstance().DestroyAll();
        Singleton<EnitityMgr>.GetInstance().DestroyEnitityAll();
        
        Singleton<UIManager>.GetInstance().UIParent.FindChild("MainUI").GetComponent<MainUI>().init(false);
    }

    /// <summary>
    /// Resumes time, advances to the next level and rebuilds the level scene from the "Scense"
    /// resource.
    /// </summary>
    public void NextLevel(GameObject go)
    {
        Time.timeScale = 1;
        // Moves to the next level before the new scene is built, so it reads the new level's data;
        // past the chapter's last level, the next chapter holds it.
        Singleton<GameDateMgr>.GetInstance().nowClickLevel++;
        int[] levelIds = ((ChapterMoudleData)Singleton<fileMgr>.GetInstance().GetData(Singleton<GameDateMgr>.GetInstance().nowClickChapter, CsvType.CSV_TYPE_CHAPTER)).levelIds;
        // Example: with chapter levelIds of 6 to 10, level 10 becomes 11, which is past the last
        // id, so the chapter advances too.
        if (Singleton<GameDateMgr>.GetInstance().nowClickLevel > levelIds[levelIds.Length - 1])
        {
            Singleton<GameDateMgr>.GetInstance().nowClickChapter++;
        }
        // The teardown matches BackMain; a fresh prefab instance then replaces the destroyed one.
        gameObject.SetActive(false);
        Destroy(Singleton<UIManager>.GetInstance().UIParent.FindChild("Scense(Clone)").gameObject);
        Destroy(Singleton<UIManager>.GetInstance().UIParent.FindChild("GragonBoat(Clone)").gameObject);
        Singleton<EnitityMgr>.GetInstance().DestroyAll();
        Singleton<EnitityMgr>.GetInstance().DestroyEnitityAll();
        GameObject obj1 = Singleton<resourcesMgr>.GetInstance().GetGameObject("Scense");
        GameObject obj = Instantiate(obj1);
        // Setting parent keeps the world transform, so the local position and scale are reset to
        // place the scene at the UI parent's origin.
        obj.transform.parent = Singleton<UIManager>.GetInstance().UIParent;
        obj.transform.localPosition = Vector3.zero;
        obj.transform.localScale = Vector3.one;
    }

    /// <summary>
    /// The same rebuild as NextLevel, but nowClickLevel is left unchanged, so the new scene reads
    /// the same level again.
    /// </summary>
    public void AgainLevel(GameObject go)
    {
        Time.timeScale = 1;
        gameObject.SetActive(false);
        Destroy(Singleton<UIManager>.GetInstance().UIParent.FindChild("Scense(Clone)").gameObject);
        Destroy(Singleton<UIManager>.GetInstance().UIParent.FindChild("GragonBoat(Clone)").gameObject);
        Singleton<EnitityMgr>.GetInstance().DestroyAll();
        Singleton<EnitityMgr>.GetInstance().DestroyEnitityAll();
        GameObject obj1 = Singleton<resourcesMgr>.GetInstance().GetGameObject("Scense");
        GameObject obj = Instantiate(obj1);
        obj.transform.parent = Singleton<UIManager>.GetInstance().UIParent;
        obj.transform.localPosition = Vector3.zero;
        obj.transform.localScale = Vector3.one;
    }

    /// <summary>
    /// Redraws the three item counts, for example "x2"; called after each count is spent.
    /// </summary>
    public void SetButtonValu()
    {
        transform.FindChild("Skill/SpeedUp/Label").GetComponent<UILabel>().text = "x" + Singleton<GameDateMgr>.GetInstance().bigSpeedUpCount;
        transform.FindChild("Skill/SpeedUp2/Label").GetComponent<UILabel>().text = "x" + Singleton<GameDateMgr>.GetInstance().speedUpCount;
        transform.FindChild("Skill/Drug/Label").GetComponent<UILabel>().text = "x" + Singleton<GameDateMgr>.GetInstance().drungCount;
    }
}
