/*
 * A freeze state for shoots. Enter clears canShoot and shows the Gun/Freeze child. Execute counts
 * time on the shoot's own AI data until it exceeds debuffCd, then re-enables shooting and hides
 * the child. Keeping the timer on the shoot lets the one shared state instance serve many shoots.
 */
using GameEvent;
using GameLogical.GameEnitity.AI;
using UnityEngine;

namespace GameLogical.GameEnitity.AI
{
    public class ShootStopSate : CStateBase<CShoot>
    {
        protected static ShootStopSate instance;
        CShoot m_type;
        public ShootStopSate()
        {
            
        }
        public void Release()
        {
            
        }

        public void Enter(CShoot type)
        {
            type.m_data.canShoot = false;
            type.m_data.obj.transform.FindChild("Gun/Freeze").gameObject.SetActive(true);
        }
        public void Execute(CShoot type, float time)
        {
            type.m_shootAIData.time += time;
            // The timer is not reset in this state, so it continues from whatever
            // m_shootAIData.time already holds. For example, with debuffCd 3, shooting returns on
            // the first update where the total exceeds 3.
            if (type.m_shootAIData.time > type.m_data.debuffCd)
            {
                type.m_data.canShoot = true;
                type.m_data.obj.transform.FindChild("Gun/Freeze").gameObject.SetActive(false);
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

        public static ShootStopSate getInstance()
        {
            if (instance == null)
            {
                instance = new ShootStopSate();
            }
            return instance;
        }
        
    }
}
