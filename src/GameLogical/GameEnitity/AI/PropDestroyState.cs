/*
 * A shared end state for props. Entering it releases the prop at once, which unregisters it from
 * the entity manager's lists and destroys its object. It reports AI_STATE_STAND, the same value as
 * the create state.
 */
using GameEvent;
using UnityEngine;

namespace GameLogical.GameEnitity.AI
{
    public class PropDestroyState : CStateBase<CProp>
    {
        protected static PropDestroyState instance;
        public PropDestroyState()
        {

        }
        public void Release()
        {

        }

        public void Enter(CProp type)
        {
            // No later Execute is needed, because the prop is gone after this call.
            type.Release();
        }

        public void Execute(CProp type, float time)
        {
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

        public static PropDestroyState getInstance()
        {
            if (instance == null)
            {
                instance = new PropDestroyState();
            }
            return instance;
        }
    }
}
