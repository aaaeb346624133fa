/*
 * Holds the game's shared runtime state and saves player progress in PlayerPrefs, reached through
 * the Singleton<GameDateMgr> instance. Most saved values are read and written straight through
 * PlayerPrefs on each property access. Energy and the item counts in itemDic are also cached in
 * fields, so their loaders (GetBlood, Init) must run before the methods that change them.
 * List-shaped progress is packed into comma-separated strings, with one entry per chapter or boat
 * and one digit per level or crew slot inside an entry. Chapter and boat rows from fileMgr's CSV
 * tables decide how long a new entry is.
 */
using UnityEngine;
using GameLogical;
using System.Collections.Generic;
using common;
using System;
public class GameDateMgr : Singleton<GameDateMgr>
{
	/// <summary>
	/// Item counts keyed by skill type, filled from PlayerPrefs by Init; ChangeItemNum changes only
	/// this in-memory copy.
	/// </summary>
	private Dictionary<ItemSkillType, int> itemDic = new Dictionary<ItemSkillType, int> ();
	public string SDKWebLoginIp = "203.0.113.10";
	public int SDKWebLoginPort = 80;
	public bool isFirstLogin = true;
	public string[] descripe = new string[5];

	public int AnimateFrame = 12;
	//当前驾驶游戏的关卡
	public int nowClickLevel = 1;
	public int nowClickChapter = 1;

	public int rebirthNum;
	public string CPid;

	public int IsStop = 1;

	public  int nowClickBuyChapter;
	public  int m_FrontNum;

	public float playerR = 47f;
	public float bulletR = 14f;
	public int maxSkillLv = 10;

	public float liveTime;
	public int ThisScores;

	public int[] GetChapterList ()
	{
		// Entries are split on commas with empty ones dropped, so the default "," yields an empty
		// array; any non-numeric entry makes int.Parse throw.
		string[] chapterList = PlayerPrefs.GetString (PlayerPrefsString.chapterList.ToString (), ",").Split (new string[]{ @"," }, System.StringSplitOptions.RemoveEmptyEntries);
		int[] rtnArray = new int[chapterList.Length];
		for (int i = 0; i < chapterList.Length; i++) {
			rtnArray [i] = int.Parse (chapterList [i]);
		}
		return rtnArray;
	}

	public void SetChapterList (int index)
	{
		// Callers pass a 1-based chapter number; an index past the stored list is ignored, so this
		// never lengthens the list.
		index--;
		string[] chapterList = PlayerPrefs.GetString (PlayerPrefsString.chapterList.ToString (), ",").Split (new string[]{ @"," }, System.StringSplitOptions.RemoveEmptyEntries);
		if (index <= chapterList.Length - 1) {
			chapterList [index] = "1";
			PlayerPrefs.SetString (PlayerPrefsString.chapterList.ToString (), string.Join (",", chapterList));
		}
	}

	/// <summary>
	/// The score lives only in PlayerPrefs; AddScore reads it and writes the sum back through this
	/// property.
	/// </summary>
	int m_score {
		set {

			PlayerPrefs.SetInt (PlayerPrefsString.Score.ToString (), value);
		}
		get {
			return PlayerPrefs.GetInt (PlayerPrefsString.Score.ToString (), 0);
		}
	}

	int[] ChapterList;

	public int GiftID;

    public int GetScores()
    {
        return m_score;
    }
    public void AddScore(int addNum)
    {
        m_score += addNum;
    }
    
    public void BuyChapterScore(int addnum)
    {
        // Overwrites the stored score with addnum instead of adding to it.
        m_score = addnum;
    }
	int[] LevelList;

	/// <summary>
	/// Returns one star digit per level of the chapter in nowClickChapter. levelList holds one
	/// comma-separated entry per chapter, each a run of single digits. For a chapter not yet
	/// stored, the length comes from the chapter's levelIds range: levelIds from 11 to 20 gives an
	/// array of ten zeros.
	/// </summary>
	public int[] GetLevelList ()
	{
		int Index = Singleton<GameDateMgr>.GetInstance ().nowClickChapter;
		Index--;
		string levelList = PlayerPrefs.GetString (PlayerPrefsString.levelList.ToString (), "," );
		string[] chapterString = levelList.Split (new string[]{ @"," }, System.StringSplitOptions.RemoveEmptyEntries);
		int[] rtnlevelList = null;
		if (Index < chapterString.Length) {
			rtnlevelList = new int[ chapterString[Index].Length ];
			for (int i = 0; i < chapterString[Index].Length; i++) {
				rtnlevelList [i] = int.Parse (chapterString[Index].Substring (i, 1));
			}	
		} else {
			int[] levelIds = ((GameLogical.ChapterMoudleData)Singleton<fileMgr>.GetInstance ().GetData (Index + 1, CsvType.CSV_TYPE_CHAPTER)).levelIds;
			int length = levelIds[levelIds.Length - 1] - levelIds[0] + 1;
			rtnlevelList = new int[length];
			for (int i = 0; i < length; i++) {
				rtnlevelList [i] = 0;
			}				
		}
		return rtnlevelList;
	}

	/// <summary>
	/// Records Star for the 1-based levelIndex in the current chapter and only ever raises a stored
	/// value: a stored '2' with Star 1 returns without writing. When the chapter is past the stored
	/// list, every missing chapter up to it is appended as zeros of the current chapter's length,
	/// with Star in the target slot. Star must be a single digit to keep one character per level.
	/// </summary>
	public void SetLevelList (int levelIndex, int Star)
	{
		int Index = Singleton<GameDateMgr>.GetInstance ().nowClickChapter;
		Index--;
		levelIndex--;
		string levelList = PlayerPrefs.GetString (PlayerPrefsString.levelList.ToString (), ",");
		string[] chapterString = levelList.Split (new string[]{ "," }, System.StringSplitOptions.RemoveEmptyEntries);
		string rtnSTR = null;
		if (Index < chapterString.Length) {
			char[] rtnChat = chapterString [Index].ToCharArray ();
			if (rtnChat [levelIndex] - '0' < Star) {
				rtnChat [levelIndex] = (char)('0' + Star);
				chapterString [Index] = new string (rtnChat);
				rtnSTR = string.Join (",", chapterString);
			} else {
				return;
			}
		} else {
			int[] levelIds = ((GameLogical.ChapterMoudleData)Singleton<fileMgr>.GetInstance ().GetData (Index + 1, CsvType.CSV_TYPE_CHAPTER)).levelIds;
			int length = levelIds [levelIds.Length - 1] - levelIds [0] + 1;
			string strNew = null;
			// Example: two chapters stored, Index 3, length 3, levelIndex 1: chapter 3 becomes
			// "000," and chapter 4 becomes "0", Star, "0,".
			for (int i = chapterString.Length; i <= Index; i++) {
				
				for (int j = 0; j < length; j++) {
					if (i != Index) {
						strNew += "0";
					} else if (j != levelIndex) {
						strNew += "0";
					} else {
						strNew += Star.ToString ();
					}
				}
				// Each new chapter string ends with a comma; split uses RemoveEmptyEntries so a
				// trailing or leading comma is harmless.
				strNew += ",";
			}	
			rtnSTR = string.Join (",", chapterString) + "," + strNew;
		}	
		PlayerPrefs.SetString (PlayerPrefsString.levelList.ToString (), rtnSTR);
	}

	public bool count = false;

	//当前修改（球的速度）值
	int UpSpeed;
	//当前修改球的速度值
	int DownSpeed;
	//球的最终速度，在之前速度的基础上乘偏移量
	public int ChangeSpeed;
	//存储当前的能量值
	private int Energy;

	/// <summary>
	/// Nonzero writes add value*10 to ChangeSpeed, floored at 0, and writing 0 resets it. Example:
	/// with ChangeSpeed 20, value -3 gives -10, so it becomes 0; value 2 would give 40.
	/// </summary>
	public int changeSpeed {
		get { 
			return ChangeSpeed; 
		}
		set { 
			
			if (value == 0) {
				ChangeSpeed = value;
			}		
			else if ((ChangeSpeed + value * 10) < 0) {
				ChangeSpeed = 0;
			} else {
				ChangeSpeed += value * 10;
			}
		}
	}

	private int ChangeEnergy;

	public int changDuable;

	/// <summary>
	/// Every write asks the scene UI to redraw, but only when a scene UI exists.
	/// </summary>
	public int changeEnergy {
		get { 
			return ChangeEnergy; 
		}
		set { 
			ChangeEnergy = value; 
			if (Singleton<UIManager>.GetInstance ().sceneManager.sceneUI != null) {			
				Singleton<UIManager>.GetInstance ().sceneManager.sceneUI.SetScenesUI ();
			}
		}
	}

	public float deltaDis = 0.0f;

	/// <summary>
	/// Stored as 1 or 0; the Allmoney setter reads it to decide whether gains are doubled.
	/// </summary>
	public bool isDoubleGold {
		set { 
			PlayerPrefs.SetInt (PlayerPrefsString.isDoubleGold.ToString (), value ? 1 : 0 ); 
		}
		get { 
			return PlayerPrefs.GetInt (PlayerPrefsString.isDoubleGold.ToString (), 0) == 0 ? false : true; 
		}
	}

	public bool isWin;

	public bool isShowResult;

	public float bufferSpeed;

	public bool isBuyLottery;

	public bool isBuyDaySign;

	public bool isBuyGold;

	//玩家当前选择的船
	public int boatId {
		get { 
			return PlayerPrefs.GetInt (PlayerPrefsString.BoatId.ToString (), 1);
		}
		set { 
			// Values below 1 are saved as 1 because boat ids index the per-boat lists from 1.
			value=(value>=1?value:1);
			PlayerPrefs.SetInt (PlayerPrefsString.BoatId.ToString (), value); 
		}
		
	}

	/// <summary>
	/// With nothing stored, the default "1,1,0,0" marks boats 1 and 2 as set; ids past the list
	/// return false.
	/// </summary>
	public bool GetBoatIdList(int boatid){
		string[] boatidList = PlayerPrefs.GetString (PlayerPrefsString.BoatIdList.ToString (), "1,1,0,0").Split (new string[]{ @"," }, System.StringSplitOptions.RemoveEmptyEntries);
		if (boatid <= boatidList.Length) {
			return boatidList [boatid - 1] == "1" ? true : false;
		} 
		return false;
	}

	/// <summary>
	/// An out-of-range id logs an error, but the unchanged list is still written back.
	/// </summary>
	public void SetBoatIdList(int boatid){
		string[] boatidList = PlayerPrefs.GetString (PlayerPrefsString.BoatIdList.ToString (), "1,1,0,0").Split (new string[]{ @"," }, System.StringSplitOptions.RemoveEmptyEntries);
		if (boatid <= boatidList.Length) {
			boatidList [boatid - 1] = "1";
		} else {
			Debug.LogError ("boat idex error ");
		}
		PlayerPrefs.SetString (PlayerPrefsString.BoatIdList.ToString (), string.Join (",", boatidList));
	}

	//玩家阵容
	int[] BoatManbers;

	int BoatLevel;

	/// <summary>
	/// Each boat's entry in BoatManber is one digit per crew slot, and the BoatManbers field is
	/// rebuilt on every call. When the entry is missing, or its length differs from the boat's
	/// member count in the CSV, a crew of all 1s is returned. Example: stored "111,234" with boat 2
	/// of 3 members gives [2,3,4].
	/// </summary>
	public int[] GetBoatManbers ()
	{
		string[] manbers = PlayerPrefs.GetString (PlayerPrefsString.BoatManber.ToString (), ",").Split (new string[]{ @"," }, System.StringSplitOptions.RemoveEmptyEntries);
		int boatMaxManber = ((BoatMoudleData)Singleton<fileMgr>.GetInstance ().GetData (boatId, CsvType.CSV_TYPE_BOAT)).manbers;
		BoatManbers = new int[boatMaxManber];
		if (boatId>manbers.Length||manbers [boatId - 1].Length != boatMaxManber) {
			for (int i = 0; i < boatMaxManber; i++) {
				BoatManbers [i] = 1;
			}
			return BoatManbers;
		}

		for (int i = 0; i < boatMaxManber; i++) {
			BoatManbers [i] = int.Parse (manbers [boatId - 1].Substring (i, 1));
		}
		return BoatManbers;
	}

	/// <summary>
	/// num must hold at least as many values as the boat's member count. If the boat has no entry
	/// yet, every missing earlier boat is padded with 1s using this boat's member count, and the
	/// saved string ends with a comma, which later splits drop.
	/// </summary>
	public void SetManber (int[] num)
	{
		string rtnStr = null;
		string[] manbers = PlayerPrefs.GetString (PlayerPrefsString.BoatManber.ToString (), ",").Split (new string[]{ @"," }, System.StringSplitOptions.RemoveEmptyEntries);
		int boatMaxManber = ((BoatMoudleData)Singleton<fileMgr>.GetInstance ().GetData (boatId, CsvType.CSV_TYPE_BOAT)).manbers;
		string rtn = null;
		if (boatId > manbers.Length) {
			for (int j = manbers.Length; j <= boatId - 1; j++) {
				
				for (int i = 0; i < boatMaxManber; i++) {
					if (j != boatId - 1) {
						rtn += "1";
					} else {
						rtn += num [i].ToString ();
					}
				}
				rtn += ",";
			}
			string oldManbers = null;
			for (int i = 0; i < manbers.Length; i++) {
				oldManbers += manbers [i].ToString () + ",";
			}
			rtnStr = oldManbers + rtn;
		} else {
			
			for (int i = 0; i < boatMaxManber; i++) {
				rtn += num [i].ToString ();
			}
			manbers [boatId - 1] = rtn;
			rtnStr = string.Join (",", manbers);
		}
		PlayerPrefs.SetString (PlayerPrefsString.BoatManber.ToString (), rtnStr);
	}

	public int farmersNum {
		set { 
			PlayerPrefs.SetInt (PlayerPrefsString.farmersNum.ToString (), value); 
		}
		get { 
			return PlayerPrefs.GetInt (PlayerPrefsString.farmersNum.ToString (), 3); 
		}
	}

	public int primaryNum {
		set { 
			PlayerPrefs.SetInt (PlayerPrefsString.primaryNum.ToString (), value); 
		}
		get { 
			return PlayerPrefs.GetInt (PlayerPrefsString.primaryNum.ToString (), 3); 
		}
	}

	public int masterNum {
		set { 
			PlayerPrefs.SetInt (PlayerPrefsString.masterNum.ToString (), value); 
		}
		get { 
			return PlayerPrefs.GetInt (PlayerPrefsString.masterNum.ToString (), 3); 
		}
	}

	public int professionalNum {
		set { 
			PlayerPrefs.SetInt (PlayerPrefsString.professionalNum.ToString (), value); 
		}
		get { 
			return PlayerPrefs.GetInt (PlayerPrefsString.professionalNum.ToString (), 3); 
		}
	}

	/// <summary>
	/// Sums a bonus per crew slot: 8 for a 2, 11 for a 3, 15 for a 4 and nothing for other values.
	/// Example: crew [1,2,4] gives 23.
	/// </summary>
	public int menbersAddProperty ()
	{
		int[] rtnmanbers = GetBoatManbers ();
		int rtnNum = 0;
		for (int i = 0; i < rtnmanbers.Length; i++) {
			switch (rtnmanbers[i]) {
			case 2:
				rtnNum += 8;
				break;
			case 3:
				rtnNum += 11;
				break;
			case 4:
				rtnNum += 15;
				break; 
			}
		}
		return rtnNum;
	}

	//玩家大炮等级
	public int boatLevel {
		// Per-boat level list indexed by boatId; a boat without an entry reads as level 1.
		get {
			string[] boatLevel = PlayerPrefs.GetString (PlayerPrefsString.BoatLevel.ToString (), ",").Split (new string[]{ @",", }, System.StringSplitOptions.RemoveEmptyEntries);
			
			if (boatId <= boatLevel.Length) {
				return int.Parse (boatLevel [boatId - 1]); 
			}
			return 1;
		}
		// Missing boats before boatId are filled with level 1. Example: stored "3", boatId 3 and
		// value 5 write "3,1,5". With nothing stored, the result starts with a comma, which the
		// next split drops.
		set {
			
			string[] boatLevel = PlayerPrefs.GetString (PlayerPrefsString.BoatLevel.ToString (), ",").Split (new string[]{ @",", }, System.StringSplitOptions.RemoveEmptyEntries);
			if (boatId <= boatLevel.Length) {
				boatLevel [boatId - 1] = value.ToString ();
				PlayerPrefs.SetString (PlayerPrefsString.BoatLevel.ToString (), string.Join (",", boatLevel)); 
			} else {
				string resultstr = string.Join (",", boatLevel);
				for (int i = 0; i < boatId - boatLevel.Length - 1; i++) {
					resultstr += ",1";
				}
				resultstr = resultstr + "," + value.ToString ();
				PlayerPrefs.SetString (PlayerPrefsString.BoatLevel.ToString (), resultstr); 
			}
		}
	}

	/// <summary>
	/// Gets the blood.
	/// </summary>
	/// <returns>The blood.</returns>
	public int GetBlood ()
	{
		// -1 marks that nothing is saved, which gives a starting energy of 50. The result is
		// cached in Energy, the field CutBlood and AddBlood change, so this must run before them.
		int blood = PlayerPrefs.GetInt (PlayerPrefsString.Energy.ToString (), -1);  
		if (blood == -1) {
			Energy = 50;
		} else {			
			Energy = blood;
		}
		return Energy;
	}

	public void CutBlood (int num)
	{
		// Not clamped, so the saved energy can drop below zero.
		Energy -= num;
		PlayerPrefs.SetInt (PlayerPrefsString.Energy.ToString (), Energy);	
	}

	/// <summary>
	/// Adds the blood.
	/// </summary>
	/// <param name="num">Number.</param>
	public void AddBlood (int num, bool isbuy = false)
	{		
		// Purchases skip the 150 cap, while other gains stop at it: Energy 140 plus 20 becomes
		// 150.
		if(isbuy){
			Energy += num;
		}
			
		else if (Energy + num > 150) {
				Energy = 150;
		} else {
				Energy += num;
		}
		PlayerPrefs.SetInt (PlayerPrefsString.Energy.ToString (), Energy);	
	}

	/// <summary>
	/// The first call only records the time. After that, energy is added only when the elapsed
	/// whole minutes are a nonzero multiple of 10: 20 minutes adds 100, capped at 150. The stored
	/// time then moves on to now.
	/// </summary>
	public void CanAddEnergy ()
	{
		if (PlayerPrefs.GetString (PlayerPrefsString.LastAddEnergy.ToString (), "0") == "0") {
			PlayerPrefs.SetString (PlayerPrefsString.LastAddEnergy.ToString (), DateTime.Now.ToString ("yyyy-MM-dd HH:mm:ss"));
		} else {
			DateTime lastTime = Convert.ToDateTime (PlayerPrefs.GetString (PlayerPrefsString.LastAddEnergy.ToString (), "0"));
			TimeSpan span = DateTime.Now - lastTime;
			int minutes = Mathf.FloorToInt ((float)span.TotalMinutes);
			if (minutes % 10 == 0 && minutes != 0) {
				// Five energy per elapsed minute, so 10 minutes gives 50 before AddBlood applies
				// its cap.
				int addNum = minutes * 5;
				AddBlood (addNum, false);
				PlayerPrefs.SetString (PlayerPrefsString.LastAddEnergy.ToString (), DateTime.Now.ToString ("yyyy-MM-dd HH:mm:ss"));
			}
		}
	}

	public bool isBuyBoat3 {
		set { 
			PlayerPrefs.SetInt (PlayerPrefsString.isBuyBoat3.ToString (), value ? 1 : 0 ); 
		}
		get { 
			return PlayerPrefs.GetInt (PlayerPrefsString.isBuyBoat3.ToString (), 0) == 0 ? false : true; 
		}
	}
	public bool isBuyBoat4 {
		set { 
			PlayerPrefs.SetInt (PlayerPrefsString.isBuyBoat4.ToString (), value ? 1 : 0 ); 
		}
		get { 
			return PlayerPrefs.GetInt (PlayerPrefsString.isBuyBoat4.ToString (), 0) == 0 ? false : true; 
		}
	}

	/// <summary>
	/// Only the day of the month is stored. The getter is true unless that day equals today's day
	/// number, so setting the property marks the gift as taken for today.
	/// </summary>
	public bool isBuyTodayFirstGift {
		set { 
			PlayerPrefs.SetInt (PlayerPrefsString.isBuyTodayFirstGift.ToString (), DateTime.Now.Day); 
		}
		get { 
			return PlayerPrefs.GetInt (PlayerPrefsString.isBuyTodayFirstGift.ToString (), 0) == DateTime.Now.Day ? false : true; 
		}
	}

	//判断今天是否首次登录
	public bool isTodayFirstLogin ()
	{
		// Days are kept as yyyyMMdd integers. On a later day this returns true without saving
		// anything, so SetTodayFirstLogin is what records the new day.
		int days = PlayerPrefs.GetInt (PlayerPrefsString.Day.ToString (), 0);
		// 0 means no login was ever recorded; that first call also stores today's date.
		if (days == 0) {
			PlayerPrefs.SetInt (PlayerPrefsString.Day.ToString (), int.Parse (DateTime.Now.ToString ("yyyyMMdd")));
			return true; 	
		}	else if (days == int.Parse (DateTime.Now.ToString ("yyyyMMdd"))) {
			return false;
		} else {
			return true;
		}
	}

	/// <summary>
	/// Sets the time of today first login.
	/// </summary>
	public void SetTodayFirstLogin ()
	{
		PlayerPrefs.SetInt (PlayerPrefsString.Day.ToString (), int.Parse (DateTime.Now.ToString ("yyyyMMdd")));
	}

	string userID = string.Empty;
	public string userId {
		set { 
			userID = value; 
		}
		get { 
			return userID; 
		}
	}
	//存储用户剩余的总体金币数
	int m_AllMoney;
	/// <summary>
	/// Uses the literal key "playermoney". With double gold on and isBuyGold false, an increase is
	/// doubled: stored 100 and a write of 130 saves 160. Decreases and purchase writes are saved as
	/// given.
	/// </summary>
	public int Allmoney {
		get { 
			m_AllMoney = PlayerPrefs.GetInt ("playermoney", 0); 
			return m_AllMoney;
		}
		set { 
			//使用双倍客户端获取增加一倍
			if (Singleton<GameDateMgr>.GetInstance ().isDoubleGold&&!isBuyGold&&value > Allmoney) {
				value += value - Allmoney;			
			}
			m_AllMoney = value; 
			PlayerPrefs.SetInt ("playermoney", m_AllMoney);
		}
		
	}

	//本次得到的金币值
	int m_thisGetMoney;
	public int GetMoney {
		get { 		
			// Integer division runs before CeilToInt, so 175 points gives 175/50 - 1 = 2 coins,
			// and anything below 100 points gives 0.
			m_thisGetMoney=Mathf.CeilToInt(ThisScores/50-1);
			return m_thisGetMoney>0?m_thisGetMoney:0;
		}
		// The setter only adds to the cached m_AllMoney field and saves nothing; the Allmoney
		// getter reloads that field from PlayerPrefs.
		set { m_thisGetMoney = value; 
			m_AllMoney = m_AllMoney + m_thisGetMoney;
		}
	}
	//子弹的ID自增
	int m_tempBulletId = 1;
	/// <summary>
	/// Hands out ids 1 to 1000 in turn, then starts again at 1.
	/// </summary>
	public int bulletId {
		get { 
			if (m_tempBulletId > 1000) {
				m_tempBulletId = 1;
			}
			int rtn = m_tempBulletId;
			m_tempBulletId++;
			return rtn;
		}
	}

	//炮弹的ID自增
	int m_tempShootId = 1;
	/// <summary>
	/// Hands out ids 1 to 20 in turn, then starts again at 1.
	/// </summary>
	public int shootId {
		get { 
			if (m_tempShootId > 20) {
				m_tempShootId = 1;
			}
			int rtn = m_tempShootId;
			m_tempShootId++;
			return rtn;
		}
	}

	public float m_Sound {
		get { return PlayerPrefs.GetFloat (PlayerPrefsString.Sound.ToString (), 1.0f); }
		set { PlayerPrefs.SetFloat (PlayerPrefsString.Sound.ToString (), value); }
	}
	public float m_Music {
		get { return PlayerPrefs.GetFloat (PlayerPrefsString.Music.ToString (), 1.0f); }
		set { PlayerPrefs.SetFloat (PlayerPrefsString.Music.ToString (), value); }
	}
	public float m_Garity {
		get { return PlayerPrefs.GetFloat (PlayerPrefsString.Garity.ToString (), 0.005f); }
		set { PlayerPrefs.SetFloat (PlayerPrefsString.Garity.ToString (), value); }
	}
	public Transform[] m_ShootPoint = new Transform[10];

	public int speedUpCount {
		get { 
			return PlayerPrefs.GetInt (PlayerPrefsString.SpeedUp.ToString (), 0);
		}
		set {
			PlayerPrefs.SetInt (PlayerPrefsString.SpeedUp.ToString (), value);
		}
	}

	public int bigSpeedUpCount {
		get { 
			return PlayerPrefs.GetInt (PlayerPrefsString.BigSpeedUp.ToString (), 0);
		}
		set {
			PlayerPrefs.SetInt (PlayerPrefsString.BigSpeedUp.ToString (), value);
		}
	}
	public int drungCount {
		get { 
			return PlayerPrefs.GetInt (PlayerPrefsString.Drug.ToString (), 0);
		}
		set {
			PlayerPrefs.SetInt (PlayerPrefsString.Drug.ToString (), value);
		}
	}

	int m_tempProId = 1;
	/// <summary>
	/// Hands out ids 1 to 15 in turn, then starts again at 1.
	/// </summary>
	public int propId {
		get { 
			if (m_tempProId > 15) {
				m_tempProId = 1;
			}
			int rtn = m_tempProId;
			m_tempProId++;
			return rtn;
		}
	}
	/// <summary>
	/// 相关道具初始化
	/// </summary>
	public void Init ()
	{
		// The addBlood key stands in for all five entries, so repeated Init calls skip
		// Dictionary.Add, which throws on a duplicate key.
		if (!itemDic.ContainsKey (ItemSkillType.addBlood)) {

			itemDic.Add (ItemSkillType.scaleItem, PlayerPrefs.GetInt (PlayerPrefsString.Skill1Num.ToString (), 0));
			itemDic.Add (ItemSkillType.wudi, PlayerPrefs.GetInt (PlayerPrefsString.Skill2Num.ToString (), 0));
			itemDic.Add (ItemSkillType.addBlood, PlayerPrefs.GetInt (PlayerPrefsString.Skill3Num.ToString (), 0));
			itemDic.Add (ItemSkillType.stopShooot, PlayerPrefs.GetInt (PlayerPrefsString.Skill4Num.ToString (), 0));
			itemDic.Add (ItemSkillType.redussShoot, PlayerPrefs.GetInt (PlayerPrefsString.Skill5Num.ToString (), 0));
		}

		isFirstLogin = false;
		// Five fixed skill descriptions, in the same order as the five saved counts loaded above.
		descripe [0] = "触发缩小后，小球体积缩小";
		descripe [1] = "触发无敌后，小球拥有无敌效果";
		descripe [2] = "每次进入关卡，血上限值为";
		descripe [3] = "触发冰冻后，所有炮塔停止射击";
		descripe [4] = "触发爆破后，随机爆破掉当前炮塔数量";
	}

	/// <summary>
	/// 返回场景中对应墙体的坐标
	/// </summary>
	public void GetWallPoint ()
	{
		// Only objects tagged Wall are scanned, and walls with other names are skipped. Each known
		// wall fills fixed slots of the ten-entry m_ShootPoint array, and a missing child leaves
		// its slot null.
		GameObject[] walls = GameObject.FindGameObjectsWithTag ("Wall");
		//修改第一步得到的上面墙体坐标
		for (int i = 0; i < walls.Length; i++) {
			switch (walls [i].name) {
			case "UpWall":
				m_ShootPoint [5] = walls [i].transform.FindChild ("ShootPoint1");
				m_ShootPoint [0] = walls [i].transform.FindChild ("ShootPoint2");
				m_ShootPoint [8] = walls [i].transform.FindChild ("ShootPoint3");
				break;
			case "RightWall":
				//修改右边
				m_ShootPoint [3] = walls [i].transform.FindChild ("ShootPoint1");
				m_ShootPoint [4] = walls [i].transform.FindChild ("ShootPoint2");
				break;
			case "BotWall":
				m_ShootPoint [1] = walls [i].transform.FindChild ("ShootPoint3");
				m_ShootPoint [6] = walls [i].transform.FindChild ("ShootPoint2");
				m_ShootPoint [7] = walls [i].transform.FindChild ("ShootPoint1");
				break;
			case "LeftWall":
				m_ShootPoint [2] = walls [i].transform.FindChild ("ShootPoint2");
				m_ShootPoint [9] = walls [i].transform.FindChild ("ShootPoint1");
				break;
			}
		}
	}

	public void ChangeItemNum (ItemSkillType type, int addNum)
	{

		// Changes only the in-memory count and needs Init first; before that, every type logs an
		// error.
		if (itemDic.ContainsKey (type)) {			
			itemDic [type] += addNum;
		} else {
			Debug.LogError ("Add itemtype error: " + type);
		}	

	}

	public int GetOriginalItemNum (ItemSkillType type)
	{
		// Reads the saved count from PlayerPrefs, not from itemDic, using a key built from the
		// enum's integer value.
		return PlayerPrefs.GetInt ("Skill" + ((int)type).ToString () + "Num", 0);
	}
	/// <summary>
	/// 获取持有的道具数量
	/// </summary>
	/// <returns>The item number no edit.</returns>
	/// <param name="type">Type.</param>
	public int GetItemNum (ItemSkillType type)
	{	
		// Throws KeyNotFoundException when Init has not filled itemDic.
		return itemDic [type];
	}

	/// <summary>
	/// 取得技能费用
	/// </summary>
	/// <returns>The skill cost.</returns>
	/// <param name="index">Index.</param>
	public int GetSkillCost (int index)
	{
		// Indexes outside 1 to 5 cost 0. The rate sets the cost per stored unit: 1400 for index 3,
		// 2000 for index 5 and 1200 for the others. With "Skill5" stored as 2, the result is 4000.
		if (index < 1 || index > 5) {
			return 0;		
		}
		int costRate;
		if (index == 3) {
			costRate = 2;
		} else if (index == 5) {
			costRate = 5;
		} else {
			costRate = 1;
		}
		return PlayerPrefs.GetInt ("Skill" + index) * (1000 + costRate * 200);
	}

	public void CalcelGift ()
	{
	}

	/// <summary>
	/// Receives the gift.
	/// </summary>
	public void ReceiveGift ()
	{
	}

	/// <summary>
	/// Gets the gift description.
	/// </summary>
	/// <returns>The gift description.</returns>
	public string GetGiftDes ()
	{
		string strs = "成功获得:\n";
		return strs;
	}

	/// <summary>
	/// Gets the gift fail.
	/// </summary>
	/// <returns>The gift fail.</returns>
	public string GetGiftFail ()
	{
		return "获取失败";
	}
}
