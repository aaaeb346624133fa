/*
 * Drives the player's boat. Init binds it to its PlayerData and GameObject and starts its state
 * machine in PlayerMoveMoveState. Update advances that machine each frame and runs three timed
 * effects. OnMessage turns incoming player events into hit penalties, pickups and state changes.
 * Each timed effect keeps its length in m_data (SpeedUpCd, SpeedDpwnCd, StopCd, CollectCd, where 0
 * means off) and its elapsed time in m_petAIData. When the elapsed time reaches the length, the
 * effect is undone through GameDateMgr and UIManager and both values are zeroed.
 * PlayerCollectPropState and PlayerShootState leave their state by passing a PlayerNormalMessage
 * back to OnMessage.
 */
using UnityEngine;
using GameEvent;
using GameLogical;
using GameLogical.GameEnitity;
using GameLogical.GameEnitity.AI;
using System.Collections.Generic;

public class CPlayer : CCreature
{
    /// <summary>
    /// Shared with the state classes, which read and write its timer lengths and buff object;
    /// Release sets it to null.
    /// </summary>
    public GameLogical.GameEnitity.PlayerData m_data;
    public StateMachine<CPlayer> m_stateMachine;
    /// <summary>
    /// Per-player elapsed-time counters for the timers whose lengths live in m_data; Init gives
    /// each player a fresh one, so every counter starts at zero.
    /// </summary>
    public GameLogical.GameEnitity.AI.PlayerAIDataBass m_petAIData;
    public GameObject m_object;

    /// <summary>
    /// Seconds since this player was created, summed in Update and copied into GameDateMgr when a
    /// Die message arrives.
    /// </summary>
    private float liveTime = 0f;

    public CCreature m_targetCreature;

    private Dictionary<string, Object> m_objectList;

    //--------------------------------------------
    //名称：CollidorEvent
    //功能：碰撞事件
    //--------------------------------------------
	public void CollidorEvent(Transform me, Collider other)
    {
        // Only a collider whose GameObject is tagged exactly "Wall" ends the player; any other
        // collider is ignored.
        if (other.gameObject.tag == "Wall")
        {
            Release();
        }
    }

    //--------------------------------------------
    //名称：init
    //功能：初始化
    //--------------------------------------------
    public void Init(GameLogical.GameEnitity.PlayerData data)
    {
        m_data = data;
        // m_object is copied from data.obj, so the caller must fill data.obj first, as
        // EnitityMgr.CreatePlayer does.
        m_object = data.obj;
        m_petAIData = new GameLogical.GameEnitity.AI.PlayerAIDataBass();
        m_stateMachine = new StateMachine<CPlayer>(this);
        // Every player begins in free movement.
        m_stateMachine.SetState(PlayerMoveMoveState.getInstance());
    }

    public void InitSkill()
    {

    }

    public void ResetPet()
    {

    }
    //--------------------------------------------
    //名称：Update
    //功能：桢更新
    //--------------------------------------------
    public void Update(float deltaTime)
    {
        liveTime += deltaTime;
        if (m_stateMachine != null)
        {
            m_stateMachine.Update(deltaTime);
        }

        // A limit of 0 means no boost is running, so no time is counted for it.
        if(m_data.SpeedUpCd != 0)
        {
            m_petAIData.SpeedUpCD += deltaTime;
            if (m_petAIData.SpeedUpCD >= m_data.SpeedUpCd)
            {
                // The value before the write is kept so the next steps can measure how far the
                // assignment actually moved changeSpeed, by reading it back.
                int speed = GameDateMgr.GetInstance().changeSpeed;
                GameDateMgr.GetInstance().changeSpeed = -m_data.SpeedUpValu;
                // What the clamp at 0 kept back, a running slow has taken already: its end gives
                // back that much less.
                m_data.SpeedDpwnValu -= m_data.SpeedUpValu - (speed - GameDateMgr.GetInstance().changeSpeed) / 10;
                // Restores the animation frame from GameDateMgr.AnimateFrame; the hits below set
                // it to 6 or 0.
                UIManager.GetInstance().SetAnimationFrame(GameDateMgr.GetInstance().AnimateFrame);
                // The limit, the counter and the value are all zeroed, so this block stops running
                // and a later boost starts from clean values.
                m_data.SpeedUpCd = 0;
                m_petAIData.SpeedUpCD = 0;
                m_data.SpeedUpValu = 0;
                // The "SpeedUp" child is found by name under the player that EnitityMgr holds;
                // FindChild gives null when no child has that name, so the prefab must contain
                // one.
                EnitityMgr.GetInstance().GetPlayer().m_object.transform.FindChild("SpeedUp").gameObject.SetActive(false);
            }

        }
        if (m_data.SpeedDpwnCd != 0)
        {
            m_petAIData.SpeedDownCD += deltaTime;
            // When the slow-down ends, changeSpeed gets back what the hit took: with no boost
            // running, the clamp at 0 let a type 5 hit take nothing, and nothing comes back.
            if (m_petAIData.SpeedDownCD >= m_data.SpeedDpwnCd)
            {
                // A recorded fall of 0 skips the write and leaves changeSpeed as it is.
                if (m_data.SpeedDpwnValu != 0)
                {
                    GameDateMgr.GetInstance().changeSpeed = m_data.SpeedDpwnValu;
                }
                UIManager.GetInstance().SetAnimationFrame(GameDateMgr.GetInstance().AnimateFrame);
                m_data.SpeedDpwnCd = 0;
                m_petAIData.SpeedDownCD = 0;
                EnitityMgr.GetInstance().GetPlayer().m_object.transform.FindChild("SpeedUp").gameObject.SetActive(false);
            }
        }
        if (m_data.StopCd != 0)
        {
            m_petAIData.StopCD += deltaTime;
            // Fires on the first frame whose summed time reaches the limit: with the StopCd of 1
            // set by a type 6 hit and 0.016 s frames, the 62nd frame gives 0.992 and the 63rd
            // gives 1.008, so it fires then.
            if (m_petAIData.StopCD >= m_data.StopCd)
            {
                // IsStop goes back to 1 here, after a type 6 hit set it to 0 for the stun.
                GameDateMgr.GetInstance().IsStop = 1;
                UIManager.GetInstance().SetAnimationFrame(GameDateMgr.GetInstance().AnimateFrame);
                m_data.StopCd = 0;
                m_petAIData.StopCD = 0;
            }
        }
    }

    //--------------------------------------------
    //名称：OnMessage
    //功能：事件处理
    //--------------------------------------------
    public void OnMessage(GameEvent.EventMessageBase message)
    {
        // Only Player-model messages are handled; the action value is read as a PlayerState to
        // pick the branch.
        if (message.eventMessageModel == GameEvent.EventMessageModel.eEventMessageModel_Player)
        {
            GameLogical.GameEnitity.PlayerState Action = (GameLogical.GameEnitity.PlayerState)message.eventMessageAction;
            switch (Action)
            {
                case GameLogical.GameEnitity.PlayerState.eEventMessageType_Hit:
                    {
                        // The cast throws InvalidCastException if a Hit message is not a
                        // PlayerHitMessage.
                        GameLogical.GameEnitity.PlayerHitMessage Pmessage = (GameLogical.GameEnitity.PlayerHitMessage)message;

                        // Any type not listed here changes nothing.
                        switch (Pmessage.type)
                        {
                            case 4:
                                // Type 4 sets canHitCount to -10 outright, whatever it held
                                // before, rather than subtracting like the other types.
                                m_data.canHitCount = -10;
                                m_data.StarMaxHit--;
                                break;
                            case 5:
                                m_data.canHitCount -= 5;
                                m_data.StarMaxHit--;

                                // The limit is set and the counter zeroed together, so a repeat
                                // hit restarts the full three seconds. SpeedDpwnValu records how
                                // far changeSpeed really fell: the clamp at 0 can make it less than
                                // 50.
                                m_data.SpeedDpwnCd = 3;
                                UIManager.GetInstance().SetAnimationFrame(6);
                                m_petAIData.SpeedDownCD = 0;
                                // Example: if changeSpeed reads 80 here and 30 after the next
                                // line, the recorded fall is (80 - 30) / 10 = 5, which Update
                                // writes into changeSpeed when the 3 seconds end.
                                m_data.SpeedDpwnValu = GameDateMgr.GetInstance().changeSpeed;
                                GameDateMgr.GetInstance().changeSpeed = -50;
                                m_data.SpeedDpwnValu = (m_data.SpeedDpwnValu - GameDateMgr.GetInstance().changeSpeed) / 10;
                                EnitityMgr.GetInstance().GetPlayer().m_object.transform.FindChild("SpeedUp").gameObject.SetActive(false);
                                break;

                            // Type 6 stuns for one second: IsStop and the animation frame go to 0
                            // now, and the StopCd timer in Update undoes both.
                            case 6:
                                m_data.canHitCount -= 5;
                                m_data.StarMaxHit--;
                                m_data.StopCd = 1;
                                m_petAIData.StopCD = 0;
                                UIManager.GetInstance().SetAnimationFrame(0);
                                GameDateMgr.GetInstance().IsStop = 0;
                                break;
                            // Type 7 follows the type 5 steps, with a canHitCount loss of 10 and
                            // changeSpeed set to -30 instead of -50.
                            case 7:
                                m_data.canHitCount -= 10;
                                m_data.StarMaxHit--;
                                m_data.SpeedDpwnCd = 3;
                                m_data.SpeedDpwnValu = GameDateMgr.GetInstance().changeSpeed;
                                GameDateMgr.GetInstance().changeSpeed = -30;
                                m_data.SpeedDpwnValu = (m_data.SpeedDpwnValu - GameDateMgr.GetInstance().changeSpeed) / 10;
                                m_petAIData.SpeedDownCD = 0;
                                UIManager.GetInstance().SetAnimationFrame(6);
                                EnitityMgr.GetInstance().GetPlayer().m_object.transform.FindChild("SpeedUp").gameObject.SetActive(false);
                                break;
                        }

                        
                    }
                    break;
                // Die only stores the lived time; the player is not released here.
                case GameLogical.GameEnitity.PlayerState.eEventMessageType_Die:
                    {
                        GameDateMgr.GetInstance().liveTime = liveTime;
                    }
                    break;
                case GameLogical.GameEnitity.PlayerState.eEventMessageType_Nornal:
                    {
                        // Skipped while already moving, so a repeated Normal message neither
                        // clears timers nor touches the buff object.
                        if (GetEnitityAiState() != AIState.AI_STATE_MOVE)
                        {
                            m_stateMachine.SetState(PlayerMoveMoveState.getInstance());

                            // The cast throws InvalidCastException if the message is not a
                            // PlayerNormalMessage.
                            GameLogical.GameEnitity.PlayerNormalMessage Pmessage = (GameLogical.GameEnitity.PlayerNormalMessage)message;
                            // reSetCDType picks the timer to clear: 1 the boost, 2 the slow-down,
                            // 3 the collect; any other value clears StopCD and CollectCd.
                            if (Pmessage.reSetCDType == 1)
                            {
                                m_petAIData.SpeedUpCD = 0;
                                m_data.SpeedUpCd = 0;
                            }
                            else if (Pmessage.reSetCDType == 2)
                            {
                                m_petAIData.SpeedDownCD = 0;
                                m_data.SpeedDpwnCd = 0;
                            }
                            else if (Pmessage.reSetCDType == 3)
                            {
                                m_petAIData.CollectCD = 0;
                                m_data.CollectCd = 0;
                            }
                            else
                            {
                                m_petAIData.StopCD = 0;
                                m_data.CollectCd = 0;
                            }
                            // The reference is set to null after Destroy, so later null checks
                            // here and in PlayerMoveMoveState.Enter see it gone.
                            if (m_data.buffObject != null)
                            {
                                GameObject.Destroy(m_data.buffObject.gameObject);
                                m_data.buffObject = null;
                            }
                        }
                    }
                    break;
                case GameLogical.GameEnitity.PlayerState.eEventMessageType_Get:
                    {
                        // The cast throws InvalidCastException if the message is not a
                        // PlayerGetMessage.
                        GameLogical.GameEnitity.PlayerGetMessage Pmessage = (GameLogical.GameEnitity.PlayerGetMessage)message;
                        switch (Pmessage.type)
                        {
                            case 1:
                                // Type 1 adds a flat 40 to changeEnergy.
                                GameDateMgr.GetInstance().changeEnergy += 40;
                                break;

                            case 2:
                                m_stateMachine.SetState(PlayerShootState.getInstance());
                                break;
                            case 3:
                                // Type 3 starts a 3-second collect, with the counter zeroed so a
                                // repeat pickup gets the full time; PlayerCollectPropState counts
                                // CollectCD up and ends the state once it passes 3.
                                m_data.CollectCd = 3;
                                m_petAIData.CollectCD = 0;
                                m_stateMachine.SetState(PlayerCollectPropState.getInstance());
                                break;
                        }
                    }
                    break;
                case GameLogical.GameEnitity.PlayerState.eEventMessageType_Monster:
                    {
                        GameLogical.GameEnitity.MonsterGetMessage Pmessage = message as GameLogical.GameEnitity.MonsterGetMessage;
                        // The monster's attack comes from the monster CSV row for bundleID and is
                        // taken off canHitCount; StarMaxHit drops by one for each contact.
                        MonsterMoudleData monsterData = common.fileMgr.GetInstance().GetData(Pmessage.bundleID, common.CsvType.CSV_TYPE_MONSTER) as MonsterMoudleData;
                        m_data.canHitCount -= monsterData.attack;
                        m_data.StarMaxHit -= 1;
                    }
                    break;

            }

        }
    }

    public EnitityType GetEnitityType()
    {
        return EnitityType.ENITITY_TYPE_PLAYER;
    }

    /// <summary>
    /// Gives AI_STATE_NULL when there is no state machine, otherwise the AIState reported by the
    /// current state object.
    /// </summary>
    public AIState GetEnitityAiState()
    {
        if (m_stateMachine != null)
        {
            CStateBase<CPlayer> state = m_stateMachine.GetState();
            return state.GetState();
        }
        return AIState.AI_STATE_NULL;
    }

    /// <summary>
    /// Clears m_data and destroys the GameObject; the state machine and this object itself remain.
    /// </summary>
    public void Release()
    {
        m_data = null;
        Object.Destroy(m_object);
    }

    public GameObject GetRenderObject()
    {
        return m_object;
    }

    /// <summary>
    /// Calls Release on the outgoing state before handing the new one to the machine;
    /// PetStandState, PlayerMoveMoveState, PlayerCollectPropState and PlayerShootState all have
    /// empty Release methods.
    /// </summary>
    public void SetState(CStateBase<CPlayer> state)
    {
        CStateBase<CPlayer> temp = m_stateMachine.GetState();
        temp.Release();
        m_stateMachine.SetState(state);
    }

    /// <summary>
    /// Passes the current state back into the machine's SetState, so whatever SetState does for an
    /// incoming state happens again for this one.
    /// </summary>
    public void ExecuteStateAgain()
    {
        CStateBase<CPlayer> temp = m_stateMachine.GetState();
        m_stateMachine.SetState(temp);
    }

    public void BeAttack(string audioPath, string beEffectPath)
    {

    }

    public string GetId()
    {
        return m_data.id;
    }

    public int maxBlood
    {
        get
        {
            return m_data.maxBlood;
        }
    }
    public int blood
    {
        get
        {

            return m_data.blood + m_data.maxBlood;
        }
        set
        { }
    }
    
    public string id
    {
        get
        {
            return m_data.id;
        }
    }

    public float speed
    {
        get
        {
            return m_data.moveSpeed;
        }
    }

    public AIState aiState
    {
        get
        {
            CStateBase<CPlayer> temp = m_stateMachine.GetState();
            return temp.GetState();
        }
    }


    public GameLogical.GameEnitity.PlayerData GetFightCreatureData()
    {
        return m_data;
    }


    public void SetHp(int hp)
    {
        blood += hp;
    }
}
