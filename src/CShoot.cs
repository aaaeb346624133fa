/*
 * Runs one moving shoot entity. Init fills its ShootData from the monster CSV module, names its
 * object and starts a state machine in ShootMoveState. Update then advances a lifetime counter and
 * the machine. The move and attack states read speed and the data flags, and shoot messages can
 * switch the shoot into ShootDestroyState, wear down maxBlood, or freeze its firing for a
 * cooldown. Release nulls the data, removes the entity from the EnitityMgr shoot and create lists,
 * and destroys its object.
 */
using System;
using System.Collections.Generic;
using common;
using GameLogical;
using GameLogical.GameEnitity;
using GameLogical.GameEnitity.AI;
using UnityEngine;

public class CShoot : CCreature
{
    /// <summary>
    /// Set by Init; Release nulls it, after which every member that reads it throws.
    /// </summary>
    public ShootData m_data;
    public StateMachine<CShoot> m_stateMachine;
    /// <summary>
    /// Per-entity timer holder: ShootStopSate accumulates its time field, because each state object
    /// is one shared instance.
    /// </summary>
    public PlayerAIDataBass m_shootAIData;
    public GameObject m_object;
    public CCreature m_targetCreature;
    private Dictionary<string, UnityEngine.Object> m_objectList;
    /// <summary>
    /// Total seconds since creation, increased by each Update before the machine runs.
    /// </summary>
    public float leaveTime;

    public float upgradetime = 5;
    public int maxLv = 6;
    public int lv = 1;

    public void SetColor(Color color)
    {
    }

    public void Init(ShootData data)
    {
        int tempSpell = UnityEngine.Random.Range(1, 10);
        // The id is EnitityMgr's shootNum followed by the module id as text; for example, 3 and 12
        // give "312".
        data.id = Singleton<EnitityMgr>.GetInstance().shootNum + data.moudleID.ToString();

        // Loads the monster module row for this module id; its durable value becomes the starting
        // maxBlood that Cut messages reduce.
        MonsterMoudleData moudleData = (MonsterMoudleData)Singleton<fileMgr>.GetInstance().GetData(data.moudleID, CsvType.CSV_TYPE_MONSTER);
        data.maxBlood = moudleData.durable;
        m_data = data;
        m_object = data.obj;
        // The object is named by module id alone, so shoots of the same module share a name.
        m_object.name = data.moudleID.ToString();
        m_stateMachine = new StateMachine<CShoot>(this);
        m_stateMachine.SetState(ShootMoveState.getInstance());
        m_shootAIData = new PlayerAIDataBass();
    }

    public float speed
    {
        get
        {
            // Re-reads the module row on every access, so CSV values and the game data manager's
            // speed modifiers take effect at once.
            MonsterMoudleData mdata = Singleton<fileMgr>.GetInstance().GetData(m_data.moudleID, CsvType.CSV_TYPE_MONSTER) as MonsterMoudleData;
            // The result is negative, so ShootMoveState moves the object down. For example, pull
            // 20 with both modifiers at 0 gives -(120)/10 = -12 units per second.
            return -(100 + mdata.pull + Singleton<GameDateMgr>.GetInstance().bufferSpeed + Singleton<GameDateMgr>.GetInstance().changeSpeed) / 10f;
        }
    }

    public void InitSkill()
    {

    }

    public void ResetPet()
    {

    }

    public void Update(float deltaTime)
    {
        leaveTime += deltaTime;
        if (m_stateMachine != null)
        {
            m_stateMachine.Update(deltaTime);
        }
    }

    public  Vector3 GetDirect(Vector3 rotation)
    {
        // Same mapping as CProp.GetDirect: bounds are inclusive and the first match wins, so 45 is
        // down, 135 is up and 225 is left.
        if (rotation.z >= -45 && rotation.z <= 45)
            return new Vector3(0, -1, 0);
        else if (rotation.z >= 225 && rotation.z <= 315)
            return new Vector3(-1, 0, 0);
        else if (rotation.z >= 135 && rotation.z <= 225)
            return new Vector3(0, 1, 0);
        else if (rotation.z >= 45 && rotation.z <= 135)
            return new Vector3(1, 0, 0);
        // Reached for angles outside -45..315, such as 330; the error is logged and down is
        // returned.
        Debug.LogError("shoot rotation error");
        return new Vector3(0, -1, 0);
    }
    public void OnMessage(GameEvent.EventMessageBase message)
    {
        // Only shoot-model messages are handled; the action int is cast to ShootState.
        if (message.eventMessageModel == GameEvent.EventMessageModel.eEventMessageModel_Shoot)
        {
            GameLogical.GameEnitity.ShootState type = (GameLogical.GameEnitity.ShootState)message.eventMessageAction;
            switch (type)
            {
                case GameLogical.GameEnitity.ShootState.eEventMessageType_Open:
                    {
                    }
                    break;
                case GameLogical.GameEnitity.ShootState.eEventMessageType_Close:
                    {
                        // ShootDestroyState fades the object, plays a sound and releases the shoot
                        // once its timer runs out.
                        m_stateMachine.SetState(ShootDestroyState.getInstance());
                    }
                    break;
                case GameLogical.GameEnitity.ShootState.eEventMessageType_Cut:
                    {
                        // Each cut takes 200 from maxBlood while it stays above 200. For example,
                        // 450 becomes 250, then 50, and the third cut destroys the shoot. At 200
                        // or less, the front counter drops by one and the shoot is destroyed.
                        if(m_data.maxBlood > 200)
                        {
                            m_data.maxBlood -= 200;
                        }
                        else
                        {
                            Singleton<GameDateMgr>.GetInstance().m_FrontNum--;
                            m_stateMachine.SetState(ShootDestroyState.getInstance());
                        }
                    }
                    break;
                case GameLogical.GameEnitity.ShootState.eEventMessageType_Stop:
                    {
                        // Freezes firing directly, without entering ShootStopSate: canShoot is
                        // cleared, the Gun/Freeze child is shown, and the message's Cdtime becomes
                        // debuffCd.
                        m_data.canShoot = false;
                        m_data.obj.transform.FindChild("Gun/Freeze").gameObject.SetActive(true);
                        // A Stop-action message must be a ShootStopMessage; any other type throws
                        // InvalidCastException on this cast.
                        ShootStopMessage ssm = (ShootStopMessage)message;
                        m_data.debuffCd = ssm.Cdtime;
                    }
                    break;
            }
        }
    }

    public EnitityType GetEnitityType()
    {
        // Reports the player entity type, not the item type that CProp reports.
        return EnitityType.ENITITY_TYPE_PLAYER;
    }

    public GameLogical.GameEnitity.AI.AIState GetEnitityAiState()
    {
        // Returns AI_STATE_NULL before Init. Otherwise it returns STAND from the move, attack and
        // stop states, or DEATH from the destroy and cut states.
        if (m_stateMachine != null)
        {
            CStateBase<CShoot> state = m_stateMachine.GetState();
            return state.GetState();
        }
        return GameLogical.GameEnitity.AI.AIState.AI_STATE_NULL;
    }

    public void CollidorEvent(Transform me, Collider other)
    {
        // A Wall-tagged collider releases the shoot at once, skipping the fade in
        // ShootDestroyState.
        if (other.gameObject.tag == "Wall")
        {
            Release();
        }
    }
    /// <summary>
    /// Nulls the data before unregistering and destroying the object, so nothing may read m_data
    /// afterwards; this is why the dying states reset destroyCd before they call it.
    /// </summary>
    public void Release()
    {
        m_data = null;
        Singleton<EnitityMgr>.GetInstance().GetShootyList().Remove(this);
        Singleton<EnitityMgr>.GetInstance().GetCreateList().Remove(this);
        GameObject.Destroy(m_object);
    }

    public GameObject GetRenderObject()
    {
        return m_object;
    }

    public void SetState(GameLogical.GameEnitity.AI.CStateBase<CShoot> state)
    {
        // The outgoing state's Release runs before the switch; every shoot state has an empty
        // Release body.
        GameLogical.GameEnitity.AI.CStateBase<CShoot> currentState = m_stateMachine.GetState();
        currentState.Release();
        m_stateMachine.SetState(state);
    }

    public void ExecuteStateAgain()
    {
        // Hands the current state back to SetState, so the machine's switching logic runs again
        // for the same state.
        GameLogical.GameEnitity.AI.CStateBase<CShoot> currentState = m_stateMachine.GetState();
        m_stateMachine.SetState(currentState);
    }

    public void Play(string name, WrapMode mode)
    {
    }

    public void Stop()
    {
    }

    public void Shark()
    {
    }

    public void SharkRed()
    {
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
        get { return m_data.maxBlood; }
    }

    public int blood
    {
        // Returns blood plus maxBlood. The setter discards its value, so assigning blood has no
        // effect.
        get { return m_data.blood + m_data.maxBlood; }
        set { }
    }

    public string id { get { return m_data.id; } }

    public AIState aiState
    {
        get
        {
            // Has no null check, so it throws if read before Init.
            var state = m_stateMachine.GetState();
            return state.GetState();
        }
    }
}
