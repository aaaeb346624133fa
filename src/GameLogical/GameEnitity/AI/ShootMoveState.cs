/*
 * The default shoot state. Each Execute moves the object by speed times elapsed time, and speed is
 * negative, so shoots descend. A shoot with AIType 1 switches to ShootAttackState the first time
 * it falls below local y 70 while isShoot is still false.
 */
using GameEvent;
using GameLogical.GameEnitity.AI;
using UnityEngine;

namespace GameLogical.GameEnitity.AI
{
    public class ShootMoveState : CStateBase<CShoot>
    {
        bool LockCDTime; 
        float m_CDTime;
        int m_BulletSpaceNum;
        protected static ShootMoveState instance;
        public ShootMoveState()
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
            // For example, speed -12 over 0.5 s moves the object 6 units down.
            type.m_object.transform.localPosition += new Vector3(0, type.speed*time, 0);
            if(type.m_data.AIType == 1 && !type.m_data.isShoot)
            {
                // isShoot is set by ShootAttackState, so this switch happens only once per shoot.
                if(type.m_object.transform.localPosition.y < 70)
                {
                    type.m_stateMachine.SetState(ShootAttackState.getInstance());
                }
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
            return AIState.AI_STATE_STAND;
        }

        public static ShootMoveState getInstance()
        {
            if (instance == null)
            {
                instance = new ShootMoveState();
            }
            return instance;
        }
        
    }
}
