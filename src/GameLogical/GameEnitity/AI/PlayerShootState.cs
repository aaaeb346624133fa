/*
 * Shoot state for a CPlayer, entered on a type 2 Get message; all of its work happens in Enter.
 * For each entity in EnitityMgr's shoot list that stands higher than the player in world space,
 * Enter spawns a "Boom" object under the UI root, tweens it from the player to that entity, and
 * sends the entity a ShootCutMessage. When the list is not empty, it then sends the player a
 * PlayerNormalMessage. With an empty list nothing is sent and the player stays in this state,
 * which reports AI_STATE_INVINVIBLE.
 */
using UnityEngine;
using GameEvent;

namespace GameLogical.GameEnitity.AI
{
    //--------------------------------------------
    //名称：PlayerShootState
    //功能：射击状态
    //--------------------------------------------
    public class PlayerShootState : CStateBase<CPlayer>
    {
        protected static PlayerShootState instance;
        private bool isWeakState = false;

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
            if (EnitityMgr.GetInstance().GetShootyList().Count != 0)
            {
                for (int i = 0; i < EnitityMgr.GetInstance().GetShootyList().Count; i++)
                {
                    // The comparison uses world y, so only entities above the player are targeted.
                    if (EnitityMgr.GetInstance().GetShootyList()[i].m_object.transform.position.y > type.m_object.transform.position.y)
                    {
                        Transform Parent = UIManager.GetInstance().UIParent;
                        GameObject obj = resourcesMgr.GetInstance().GetGameObject("Boom");
                        GameObject nObj = UnityEngine.GameObject.Instantiate(obj);
                        nObj.transform.parent = Parent;
                        // Setting transform.parent keeps the world scale, so the local scale is
                        // set back to one afterward.
                        nObj.transform.localScale = Vector3.one;
                        TweenPosition tp = nObj.GetComponent<TweenPosition>();
                        tp.ResetToBeginning();
                        GameDateMgr.GetInstance().count = true;
                        GameDateMgr.GetInstance().bufferSpeed = 50;
                        // InverseTransformPoint turns world positions into the UI root's local
                        // space, the same space as the Boom object's own position under that
                        // parent.
                        tp.from = Parent.InverseTransformPoint(EnitityMgr.GetInstance().GetPlayer().m_object.transform.position);
                        tp.to = Parent.InverseTransformPoint(EnitityMgr.GetInstance().GetShootyList()[i].m_object.transform.position);

                        tp.PlayForward();
                        ShootCutMessage message = new ShootCutMessage();
                        EnitityMgr.GetInstance().GetShootyList()[i].OnMessage(message);
                    }
                }

                // This is sent after the loop, so every target above the player is handled first;
                // the Normal branch then leaves this state because it is not AI_STATE_MOVE.
                PlayerNormalMessage message1 = new PlayerNormalMessage();
                type.OnMessage(message1);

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
        //名称：Think
        //功能：状态切换
        //--------------------------------------------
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
            return AIState.AI_STATE_INVINVIBLE;
        }

        public static PlayerShootState getInstance()
        {
            if (instance == null)
            {
                instance = new PlayerShootState();
            }
            return instance;
        }
    }
}
