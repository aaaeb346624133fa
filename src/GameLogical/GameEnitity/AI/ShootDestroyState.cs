/*
 * A shared dying state. Entering it restarts the object's TweenAlpha from the beginning and plays
 * the BoatOver sound. Each Execute then adds time to destroyCd until it passes 0.5 seconds, and
 * the shoot is released.
 */
using GameEvent;
using UnityEngine;

namespace GameLogical.GameEnitity.AI
{
    public class ShootDestroyState : CStateBase<CShoot>
    {
        protected static ShootDestroyState instance;
        public ShootDestroyState()
        {

        }
        public void Release()
        {

        }

        public void Enter(CShoot type)
        {
            // The shoot's object must carry a TweenAlpha component for these calls to work.
            TweenAlpha ta = type.m_object.GetComponent<TweenAlpha>();
            ta.ResetToBeginning();
            ta.PlayForward();
            Singleton<MusicMgr>.GetInstance().SetMusic("BoatOver", MusicMgr.MusicType.ButtonMusic, false);

        }

        public void Execute(CShoot type, float time)
        {
            type.m_data.destroyCd += time;
            // For example, with 0.2 s updates the totals are 0.2, 0.4 and 0.6, so release happens
            // on the third update; the reset comes first because Release nulls m_data.
            if (type.m_data.destroyCd > 0.5f)
            {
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

        public static ShootDestroyState getInstance()
        {
            if (instance == null)
            {
                instance = new ShootDestroyState();
            }
            return instance;
        }
    }
}
