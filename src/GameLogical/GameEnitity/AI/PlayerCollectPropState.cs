/*
 * Collect state for a CPlayer, entered when a type 3 Get message sets CollectCd to 3. Each Execute
 * adds the frame time to CollectCD. While that total has not passed the limit, every prop of a
 * pickup kind is tweened toward the player. Once it passes, a PlayerNormalMessage with reSetCDType
 * 3 goes to the player, whose handler clears the collect timer and switches back to free movement.
 * One shared object from getInstance serves all players.
 */
using UnityEngine;
using GameEvent;

namespace GameLogical.GameEnitity.AI
{
    //--------------------------------------------
    //名称：PlayerCollectPropState
    //功能：收集道具状态
    //--------------------------------------------
    public class PlayerCollectPropState : CStateBase<CPlayer>
    {
        protected static PlayerCollectPropState instance;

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
            type.m_petAIData.CollectCD += time;

            // The comparison is strict: with CollectCd at 3, the state ends on the first frame
            // after more than 3 seconds have summed.
            if (type.m_petAIData.CollectCD > type.m_data.CollectCd)
            {
                PlayerNormalMessage message = new PlayerNormalMessage();
                message.reSetCDType = 3;
                type.OnMessage(message);
            }
            else
            {
                if (EnitityMgr.GetInstance().GetPropsList().Count>0)
                {
                    for (int i = 0; i < EnitityMgr.GetInstance().GetPropsList().Count; i++)
                    {
                        // Only pickups, up to PROP_GRAIN, are pulled in, and each of them needs a
                        // TweenPosition.
                        if (EnitityMgr.GetInstance().GetPropsList()[i].m_data.m_Type <= (int)PropKind.PROP_GRAIN)
                        {
                            TweenPosition tp = EnitityMgr.GetInstance().GetPropsList()[i].GetRenderObject().GetComponent<TweenPosition>();
                            // The tween is rebuilt and restarted every frame from the prop's
                            // current spot to the player's, so it keeps following the player while
                            // both move.
                            tp.from = tp.transform.localPosition;
                            tp.to = EnitityMgr.GetInstance().GetPlayer().GetRenderObject().transform.localPosition;

                            tp.ResetToBeginning();
                            tp.PlayForward();
                        }
                    }
                }    
            }
        }

        public void Think(CPlayer type)
        {
            
        }

        public void Action(CPlayer type, float time)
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
            // AI_STATE_SMALL is not AI_STATE_MOVE, so the Normal message sent from Execute is
            // acted on.
            return AIState.AI_STATE_SMALL;
        }

        public static PlayerCollectPropState getInstance()
        {
            if (instance == null)
            {
                instance = new PlayerCollectPropState();
            }
            return instance;
        }
    }
}
