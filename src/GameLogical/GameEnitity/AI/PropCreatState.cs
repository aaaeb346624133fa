/*
 * The state every prop starts in, and re-enters on a Creat message. Each Execute adds the elapsed
 * time to the prop's AI data and moves the object down. It is one instance shared by all props, so
 * per-prop values are kept on the prop.
 */
using GameEvent;
using UnityEngine;

namespace GameLogical.GameEnitity.AI
{
    public class PropCreatState : CStateBase<CProp>
    {
        protected static PropCreatState instance;
        public PropCreatState()
        {

        }
        public void Release()
        {
            
        }

        public void Enter(CProp type)
        {

        }

        public void Execute(CProp type, float time)
        {
            type.m_propAIData.time += time;
            // The step is a fixed deltaDis per call and is not scaled by time, so the distance
            // covered depends on the update rate.
            type.m_object.transform.localPosition += new Vector3(0, -Singleton<GameDateMgr>.GetInstance().deltaDis, 0);
            
        }

        public void Exit(CProp type)
        {
           
        }

        public void OnMessage(CProp type, EventMessageBase data)
        {
            
        }

        public AIState GetState()
        {
            return AIState.AI_STATE_STAND;
        }

        public static PropCreatState getInstance()
        {
            if (instance == null)
            {
                instance = new PropCreatState();
            }
            return instance;
        }
    }
}
