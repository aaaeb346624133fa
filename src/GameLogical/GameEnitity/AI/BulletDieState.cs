/*
 * Death state for bullets in the CStateBase machine. Entering it calls Release on the bullet, the
 * other callbacks do nothing, and GetState reports AI_STATE_DEATH.
 */
using UnityEngine;

/**
 **子弹死亡状态
 **/
namespace GameLogical.GameEnitity.AI
{
    public class BulletDieState:CStateBase<CBullet>
    {
        protected static BulletDieState instance;

        public void Release()
        {

        }
        public void Enter(CBullet type)
        {
            type.Release();
        }

        public void Execute(CBullet type,float time)
        {

        }

        public void Exit(CBullet type)
        {

        }

        public void OnMessage(CBullet type, GameEvent.EventMessageBase data)
        {

        }

        public AIState GetState()
        {
            return AIState.AI_STATE_DEATH;
        }

        /// <summary>
        /// One lazily created instance is shared by every bullet, so the state must keep no
        /// per-bullet data.
        /// </summary>
        public static BulletDieState getInstance()
        {
            if (instance == null)
            {
                instance = new BulletDieState();
            }
            return instance;
        }
    }
}
