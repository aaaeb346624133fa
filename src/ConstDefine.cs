using UnityEngine;

/// <summary>
/// 游戏中的支付SDK类型
/// </summary>

public enum SDKType:int
{
    YIJIE = 1,
    /// <summary>
    /// Implicit values make this 2 and APP_STORE_PAY 3.
    /// </summary>
    GOOGLE_ANDROID_PAY,			//Android
    APP_STORE_PAY,
    ZHONGRUN = 4,
    ZHONGRUN_NO_TIPS = 5,
    MIGU = 6,
}

public enum ItemSkillType
{
    /// <summary>
    /// Values 1 to 5. ShowBuffText uses 0 for the life-cap message, so 0 must stay unassigned here.
    /// </summary>
    scaleItem = 1,
    wudi,
    addBlood,
    stopShooot,
    redussShoot
}
//【游戏本地储存】
public enum PlayerPrefsString
{
    /// <summary>
    /// The skill. 技能
    /// </summary>
    //缩小道具
    Skill1,
    //无敌道具
    Skill2,
    //加血道具
    Skill3,
    //停止射击
    Skill4,
    //减少炮塔
    Skill5,

    //缩小道具num
    Skill1Num,
    //无敌道具num
    Skill2Num,
    //加血道具num
    Skill3Num,
    //停止射击num
    Skill4Num,
    //减少炮塔道具
    Skill5Num,

    /// <summary>
    /// Every member has an implicit value. Reordering or inserting changes the numbers of all later
    /// members.
    /// </summary>
    playermoney,  //玩家金钱
    Life,         //玩家生命

    /// <summary>
    /// 玩家重生
    /// </summary>
    ReBirth,

    /// <summary>
    /// 第一次启动
    /// </summary>
    firstTime,

    /// <summary>
    /// 当前时间
    /// </summary>
    Day,

    /// <summary>
    /// 音效
    /// </summary>
    Sound,
    /// <summary>
    /// 音乐
    /// </summary>
    Music,

    Garity,//开启震动

    /// <summary>
    /// 第三方SDK类型
    /// </summary>
    SdkType,

    BoatId,//现在收拾大小的id

    BoatIdList,//船的集合

    BoatLevel,//船的等级列表

    BoatManber,//人物数量

    farmersNum,//怪物击杀数量,匠人社会人死
    primaryNum,//初级团队死亡怪物数
    masterNum,//高级团队死亡怪物数
    professionalNum,//最强血之战死亡怪物数

    chapterList,//章节
    levelList,//关卡
    Score,//分数
    Energy,//体力
    LastAddEnergy,//上次添加体力时间
    SpeedUp,//加速道具
    BigSpeedUp,//大范围加速道具
    Drug,//减流沙道具

    isDoubleGold,//是否买了双倍经验

    isBuyBoat3,
    isBuyBoat4,

    isBuyTodayFirstGift,
}

//【SDK】
/// <summary>
/// Gift I.
/// </summary>
public enum GiftID
{
   /// <summary>
   /// 100 lies outside the ids ReceiveGift handles. BuyGift would format it as "0100".
   /// </summary>
   Null = 100,
}
