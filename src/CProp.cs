/*
 * Wraps a prop's game object in its own state machine, which moves the prop and later removes it.
 * Init binds the PropData and its object, starts the machine in PropCreatState and names the
 * object. Update then passes each frame's delta to the machine. Prop messages switch between the
 * create and destroy states, and touching a Wall-tagged collider releases the prop directly.
 * Release drops the data, removes the prop from the EnitityMgr create and props lists, and
 * destroys the object, so members that read m_data must not be used afterwards.
 */
using System;
using System.Collections.Generic;
using GameLogical.GameEnitity;
using GameLogical.GameEnitity.AI;
using UnityEngine;

public class CProp : CCreature
{
    /// <summary>
    /// Set by Init; Release nulls it, after which id, GetId and speed throw.
    /// </summary>
    public PropData m_data;
    /// <summary>
    /// Created in Init. Update and GetEnitityAiState check it for null, so they can run before
    /// Init, but SetState, ExecuteStateAgain and aiState cannot.
    /// </summary>
    public StateMachine<CProp> m_stateMachine;
    /// <summary>
    /// Per-prop scratch data: PropCreatState adds elapsed time to its time field, because each
    /// state object is one instance shared by every prop.
    /// </summary>
    public PlayerAIDataBass m_propAIData;
    public GameObject m_object;
    public CCreature m_targetCreature;
    private Dictionary<string, UnityEngine.Object> m_objectList;
    public float leaveTime;

    public float upgradetime = 5;
    public int maxLv = 6;
    public int lv = 1;

    public void SetColor(Color color)
    {
    }

    public void Init(PropData data)
    {
        m_data = data;
        m_object = data.obj.gameObject;
        m_stateMachine = new StateMachine<CProp>(this);
        m_stateMachine.SetState(PropCreatState.getInstance());
        m_propAIData = new PlayerAIDataBass();
        // Overwrites the data's id with the game data manager's current propId as text; GetId and
        // id read it back.
        data.id = Singleton<GameDateMgr>.GetInstance().propId.ToString();
        // For example, type 3 and id "7" give the object name "3prop7".
        m_object.name = data.m_Type.ToString() + "prop" + data.id;
    }

    public void InitSkill()
    {

    }

    public void ResetPet()
    {

    }

    public void Update(float deltaTime)
    {
        // Does nothing until Init has created the machine.
        if (m_stateMachine != null)
        {
            m_stateMachine.Update(deltaTime);
        }
    }

    public  Vector3 GetDirect(Vector3 rotation)
    {
        // Maps the z rotation in degrees to a unit direction. Bounds are inclusive and the first
        // match wins, so 45 gives down, 135 gives up and 225 gives left.
        if (rotation.z >= -45 && rotation.z <= 45)
            return new Vector3(0, -1, 0);
        else if (rotation.z >= 225 && rotation.z <= 315)
            return new Vector3(-1, 0, 0);
        else if (rotation.z >= 135 && rotation.z <= 225)
            return new Vector3(0, 1, 0);
        else if (rotation.z >= 45 && rotation.z <= 135)
            return new Vector3(1, 0, 0);
        // Angles outside -45..315, such as 330 or -90, reach this point; the error is logged and
        // down is returned.
        Debug.LogError("shoot rotation error");
        return new Vector3(0, -1, 0);
    }
    public void OnMessage(GameEvent.EventMessageBase message)
    {
        // Messages of any other model are ignored; the action int is cast to PropState to choose
        // the case.
        if (message.eventMessageModel == GameEvent.EventMessageModel.eEventMessageModel_Prop)
        {
            GameLogical.GameEnitity.PropState type = (GameLogical.GameEnitity.PropState)message.eventMessageAction;
            switch (type)
            {
                case GameLogical.GameEnitity.PropState.eEventMessageType_Creat:
                    {
                        m_stateMachine.SetState(PropCreatState.getInstance());
                    }
                    break;
                case GameLogical.GameEnitity.PropState.eEventMessageType_Hit:
                    {
                        
                    }
                    break;
                case GameLogical.GameEnitity.PropState.eEventMessageType_Destroy:
                    {
                        // Switches to PropDestroyState, whose Enter releases the prop.
                        m_stateMachine.SetState(PropDestroyState.getInstance());
                    }
                    break;
            }
        }
    }

    public EnitityType GetEnitityType()
    {
        return EnitityType.ENITITY_TYPE_ITEM;
    }

    public GameLogical.GameEnitity.AI.AIState GetEnitityAiState()
    {
        // Returns AI_STATE_NULL before Init. Otherwise it returns the current state's own AIState,
        // which is AI_STATE_STAND for both prop states here.
        if (m_stateMachine != null)
        {
            CStateBase<CProp> state = m_stateMachine.GetState();
            return state.GetState();
        }
        return GameLogical.GameEnitity.AI.AIState.AI_STATE_NULL;
    }

    public void CollidorEvent(Transform me, Collider other)
    {
        // Hitting a Wall-tagged collider releases the prop at once, without passing through
        // PropDestroyState.
        if (other.gameObject.tag == "Wall")
        {
            Release();
        }
    }
    /// <summary>
    /// Nulls the data first, then unregisters the prop from both EnitityMgr lists and destroys the
    /// scene object; the state machine is left as it is.
    /// </summary>
    public void Release()
    {
        m_data = null;
        Singleton<EnitityMgr>.GetInstance().GetCreateList().Remove(this);
        Singleton<EnitityMgr>.GetInstance().GetPropsList().Remove(this);
        GameObject.Destroy(m_object);
    }

    public GameObject GetRenderObject()
    {
        return m_object;
    }

    public void SetState(GameLogical.GameEnitity.AI.CStateBase<CProp> state)
    {
        // The outgoing state's Release runs before the machine switches; both prop states have
        // empty Release bodies.
        GameLogical.GameEnitity.AI.CStateBase<CProp> currentState = m_stateMachine.GetState();
        currentState.Release();
        m_stateMachine.SetState(state);
    }

    public void ExecuteStateAgain()
    {
        // Passes the current state back to the machine's SetState, so whatever SetState does on a
        // switch runs again for the same state.
        GameLogical.GameEnitity.AI.CStateBase<CProp> currentState = m_stateMachine.GetState();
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

    /// <summary>
    /// Both id and speed read m_data, so they need Init to have run and Release not to have run.
    /// </summary>
    public string id { get { return m_data.id; } }
    public float speed { get { return m_data.moveSpeed; } }

    public AIState aiState
    {
        get
        {
            // Unlike GetEnitityAiState, this has no null check and throws before Init.
            var state = m_stateMachine.GetState();
            return state.GetState();
        }
    }
}
