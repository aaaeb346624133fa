/*
 * Enumerations for entity kinds and the state, prop and area codes the game's entities use.
 */
using GameEvent;
 /// <summary>
 /// Declared outside the namespace below, so code names it without the GameLogical.GameEnitity
 /// prefix.
 /// </summary>
 public enum EnitityType
    {
        ENITITY_TYPE_NULL = 0,
        ENITITY_TYPE_PLAYER = 1, //玩家
        ENITITY_TYPE_BULLET = 2, //子弹
        ENITITY_TYPE_SHOOT = 3, // 炮塔
        ENITITY_TYPE_ITEM = 4, // 道具

    }


namespace GameLogical.GameEnitity
{
    //炮塔状态
    public enum ShootState
    {
        /// <summary>
        /// Only the first member is given 0; the rest follow as 1, 2 and 3 in declaration order.
        /// </summary>
        eEventMessageType_Open = 0,

        eEventMessageType_Close,

        eEventMessageType_Cut,

        eEventMessageType_Stop,
    }
    //子弹状态
    public enum BulletState
    {
        eEventMessageType_Nornal = 0,

        eEventMessageType_Die,
    }
    //玩家
    public enum PlayerState
    {
        /// <summary>
        /// Values run from 0 to 5 in declaration order.
        /// </summary>
        eEventMessageType_Nornal = 0,

        eEventMessageType_Hit,

        eEventMessageType_Die,

        eEventMessageType_Get,

        eEventMessageType_SDK,

        eEventMessageType_Monster,
    }
    //道具
    public enum PropState
    {
        eEventMessageType_Creat = 0,

        eEventMessageType_Hit,

        eEventMessageType_Destroy,
    }

    //道具种类(道具名称前的数字)
    public enum PropKind
    {
        //玩家拾取的道具类型最大值(1能量 2炸弹 3磁铁), 更大的是障碍
        PROP_GRAIN = 3,

        //加速带: 玩家的船经过无效果, 其他船碰到后加速
        PROP_ACCELERATE = 8,
    }

    /// <summary>
    /// Members get 0 and 1 in declaration order.
    /// </summary>
    public enum AreaType
    { 
        AREA_TYPE_ATTACK, //攻击的区域

        AREA_TYPE_EYE_SHOT, //发射的区域
    }
}
