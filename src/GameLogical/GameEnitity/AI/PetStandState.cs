/*
 * Idle state for a CPlayer. Every hook of CStateBase is empty, so entering, running or leaving it
 * changes nothing, and GetState reports AI_STATE_STAND. getInstance creates one shared object on
 * its first call and returns that same object afterwards. The state keeps no per-player fields, so
 * that one object can serve every player, which is passed into each hook.
 */
using UnityEngine;
using GameEvent;

namespace GameLogical.GameEnitity.AI
{
    //--------------------------------------------
    //名称：PetStandState
    //功能：玩家待机
    //--------------------------------------------
    public class PetStandState : CStateBase<CPlayer>
    {
        /// <summary>
        /// Held statically, so every caller of getInstance shares this one object.
        /// </summary>
        protected static PetStandState instance;

        //--------------------------------------------
        //名称：Release
        //功能：释放
        //--------------------------------------------
        public void Release()
        {

        }

        //--------------------------------------------
        //名称：Enter
        //功能：进入
        //--------------------------------------------
        public void Enter(CPlayer type)
        {
        }

        //--------------------------------------------
        //名称：Execuet
        //功能：
        //--------------------------------------------
        public void Execute(CPlayer type, float time)
        {
        }

        //--------------------------------------------
        //名称：Think
        //功能：
        //--------------------------------------------
        public void Think(CPlayer type)
        {
        }

        //--------------------------------------------
        //名称：Exit
        //功能：退出
        //--------------------------------------------
        public void Exit(CPlayer type)
        {

        }

        //--------------------------------------------
        //名称：OnMessage
        //功能：消息
        //--------------------------------------------
        public void OnMessage(CPlayer type, GameEvent.EventMessageBase data)
        {
            
        }

        //--------------------------------------------
        //名称：GetState
        //功能：获取AI状态
        //--------------------------------------------
        public AIState GetState()
        {
            return AIState.AI_STATE_STAND;
        }

        /// <summary>
        /// Creates the instance on first use; later calls return the same object.
        /// </summary>
        public static PetStandState getInstance()
        {
            if (instance == null)
            {
                instance = new PetStandState();
            }
            return instance;
        }
    }
}
