/*
 * Defines the player, monster and SDK event messages. Each constructor sets a model and a
 * PlayerState action so receivers can switch on those two fields. Hit, Get and Monster messages
 * carry extra payload fields. The file also holds the player's runtime stats and a DTO filled from
 * a dictionary. PlayerData keeps its fire count behind canHitCount, whose setter can ask the scene
 * UI to refresh.
 */
using System.Collections.Generic;
using AppUtility;
using common;
using UnityEngine;

namespace GameLogical.GameEnitity
{
    public class PlayerNormalMessage : GameEvent.EventMessageBase
    {
        public int reSetCDType;
        public PlayerNormalMessage()
        {
            // The model selects which handler accepts the message, and the action is the
            // PlayerState value cast to int.
            eventMessageModel = GameEvent.EventMessageModel.eEventMessageModel_Player;
            eventMessageAction = (int)PlayerState.eEventMessageType_Nornal;
        }
    }

    public class PlayerHitMessage : GameEvent.EventMessageBase
    {
        public int type;
        public PlayerHitMessage()
        {
            eventMessageModel = GameEvent.EventMessageModel.eEventMessageModel_Player;
            eventMessageAction = (int)PlayerState.eEventMessageType_Hit;
        }
    }

    /// <summary>
    /// Carries a pickup's type, duration and value along with the Get action.
    /// </summary>
    public class PlayerGetMessage : GameEvent.EventMessageBase
    {
        public int type;
        public float cd;
        public int valu;

        public PlayerGetMessage()
        {
            eventMessageModel = GameEvent.EventMessageModel.eEventMessageModel_Player;
            eventMessageAction = (int)PlayerState.eEventMessageType_Get;
        }
    }

    /// <summary>
    /// A player-model message with the Monster action, carrying a bundle id.
    /// </summary>
    public class MonsterGetMessage : GameEvent.EventMessageBase
    {
        public int bundleID;

        public MonsterGetMessage()
        {
            eventMessageModel = GameEvent.EventMessageModel.eEventMessageModel_Player;
            eventMessageAction = (int)PlayerState.eEventMessageType_Monster;
        }
    }

    /// <summary>
    /// SDK-model message whose action is PlayerState's SDK value.
    /// </summary>
    public class SDKGetMessage : GameEvent.EventMessageBase
    {
        public SDKGetMessage()
        {
            eventMessageModel = GameEvent.EventMessageModel.eEventMessageModel_SDK;
            eventMessageAction = (int)PlayerState.eEventMessageType_SDK;
        }
    }
    public class PlayerDieMessage : GameEvent.EventMessageBase
    {
        public PlayerDieMessage()
        {
            eventMessageModel = GameEvent.EventMessageModel.eEventMessageModel_Player;
            eventMessageAction = (int)PlayerState.eEventMessageType_Die;
        }
    }

    /// <summary>
    /// Runtime player stats. All are plain fields except canHitCount, which wraps CanhitCount with
    /// a UI refresh.
    /// </summary>
    public class PlayerData : CreatetureData
    {
        //玩家服务器id
        public string severId;
        //当前血量
        public int blood;
        //最大血量
        public int maxBlood;
        //攻击力
        public int attack ;
        //攻击范围
        public float attackArea;
        public float eyeShotArea;
        //最大魔法值
        public int maxSpell;
        //当前魔法值
        public int spell;
        //玩家分数
        public int scores;
        //技能列表
        public List<int> skillList;
        //牵引时间
        public int pulling;
        //抗物理攻击次数
        public int flexible; 
        //最大火焰
        public int duable;
        //鱼的身上火焰
        public int CanhitCount;
        //星星最大碰撞次数
        public int StarMaxHit;
        //加速度时间
        public float SpeedUpCd;
        //加速度数值
        public int SpeedUpValu;
        //减速度时间
        public float SpeedDpwnCd;
        //减速度数值
        public int SpeedDpwnValu;
        //召唤时间
        public float CollectCd;
        //停止时间
        public float StopCd;

        /// <summary>
        /// Assign through this property, not the CanhitCount field, when the UI must show the
        /// change.
        /// </summary>
        public int canHitCount
        {
            get
            {

                return CanhitCount;
            }
            set
            {
                CanhitCount = value;
                // The value is always stored, but the UI refreshes only when it differs from
                // duable and a scene UI exists. For example, with duable 3, setting 2 refreshes
                // and setting 3 does not.
                if(value != duable && Singleton<UIManager>.GetInstance().sceneManager.sceneUI != null)
                {
                    Singleton<UIManager>.GetInstance().sceneManager.sceneUI.SetScenesUI();
                }
            }
        }

        public PlayerData()
        {
            // skillList starts empty rather than null.
            skillList = new List<int>();
        }

    }

    /// <summary>
    /// Transfer object for player info; the base parseData fills its fields from a dictionary.
    /// </summary>
    public class PlayerDto : BassStruct
    {
        public string id;
        public int betConfigId;
        public string name;
        public int professionId;
        public int imageId;
        public int lv;
        public int hp;
        public int attack;
        public int speed;
        public PlayerDto(Dictionary<string, object> dic)
        {
            // A null dictionary leaves every field at its default value.
            if (dic != null)
            {
                parseData(dic);
            }
        }
    }
}
