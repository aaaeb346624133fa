/*
 * A single-update state that drops a prop when a shoot reaches its trigger point. Execute marks
 * the shoot as having fired and builds a PropData from item row 106's buff type. It places the
 * prop at the player's x and height 180, asks EnitityMgr to create an item entity, and returns the
 * shoot to ShootMoveState.
 */
using GameEvent;
using GameLogical.GameEnitity.AI;
using UnityEngine;
using common;

namespace GameLogical.GameEnitity.AI
{
    public class ShootAttackState : CStateBase<CShoot>
    {
        bool LockCDTime;
        float m_CDTime;
        int m_BulletSpaceNum;
        protected static ShootAttackState instance;
        public ShootAttackState()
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
            // Setting isShoot first stops ShootMoveState from re-entering this state on later
            // updates, so each shoot drops at most one prop this way.
            type.m_data.isShoot = true;
            ItemMoudleData itemdata = (ItemMoudleData)Singleton<fileMgr>.GetInstance().GetData(106, CsvType.CSV_TYPE_ITEM);
            PropData data = new PropData();
            data.m_Type = itemdata.buffType;
            data.m_Position = new Vector3(Singleton<EnitityMgr>.GetInstance().GetPlayer().GetRenderObject().transform.localPosition.x, 180, 0);
            Singleton<EnitityMgr>.GetInstance().CreateEnitity(EnitityType.ENITITY_TYPE_ITEM, data);
            type.m_stateMachine.ChangeState(ShootMoveState.getInstance());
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

        public static ShootAttackState getInstance()
        {
            if (instance == null)
            {
                instance = new ShootAttackState();
            }
            return instance;
        }
    }
}
