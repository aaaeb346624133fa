/*
 * A shared dying state that reports AI_STATE_DEATH. It releases the shoot once destroyCd on its
 * data passes 0.5 seconds. Unlike ShootDestroyState, it plays no fade or sound on entry.
 */
using GameEvent;
using UnityEngine;

namespace GameLogical.GameEnitity.AI
{
    public class ShootCutState : CStateBase<CShoot>
    {
        protected static ShootCutState instance;
        public ShootCutState()
        {

        }
        public void Release()
        {

        }

        public void Enter(CShoot type)
        {
        }

        public void Execute(CShoot type, float time)
        {
            type.m_data.destroyCd += time;
            if (type.m_data.destroyCd > 0.5f)
            {
                // destroyCd is reset before Release, because Release nulls m_data.
                type.m_data.destroyCd = 0;
                type.Release();
            }
        }
        public void Exit(CShoot type)
        {

        }

        public void OnMessage(CShoot type, EventMessageBase data)
        {
        }

        public AIState GetState()
        {
            return AIState.AI_STATE_DEATH;
        }

        public static ShootCutState getInstance()
        {
            if (instance == null)
            {
                instance = new ShootCutState();
            }
            return instance;
        }
    }
}
