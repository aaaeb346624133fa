/*
 * Free-movement state, which CPlayer.Init starts in and every handled Normal message returns to.
 * Enter resets GameDateMgr.changeSpeed to 0 and destroys any buff object the player carries, and
 * the other hooks are empty. GetState reports AI_STATE_MOVE, which CPlayer.OnMessage checks so
 * that it ignores Normal messages while the player is already moving.
 */
using UnityEngine;
using GameEvent;

namespace GameLogical.GameEnitity.AI
{
    //--------------------------------------------
    //名称：PlayerMoveMoveState
    //功能：自由移动状态
    //--------------------------------------------
    public class PlayerMoveMoveState : CStateBase<CPlayer>
    {
        protected static PlayerMoveMoveState instance;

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
            // Setting changeSpeed to 0 drops any boost or slow at once; the timers in
            // CPlayer.Update are not touched here.
            GameDateMgr.GetInstance().changeSpeed = 0;
            if (type.m_data.buffObject != null)
            {
                // The GameObject is destroyed and the field cleared, so the null checks in
                // CPlayer.OnMessage see it gone.
                GameObject.Destroy(type.m_data.buffObject.gameObject);
                type.m_data.buffObject = null;
            }
            
        }

        //--------------------------------------------
        //名称：Execuet
        //功能：
        //--------------------------------------------
        public void Execute(CPlayer type, float time)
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
            return AIState.AI_STATE_MOVE;
        }

        public static PlayerMoveMoveState getInstance()
        {
            if (instance == null)
            {
                instance = new PlayerMoveMoveState();
            }
            return instance;
        }
    }
}
