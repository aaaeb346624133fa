/*
 * Moving state for bullets, shared by all bullets as one lazily created instance. Each Execute
 * moves the bullet along its data direction at its speed and turns it so its local down axis
 * follows that direction. It releases the bullet once IsInBackground returns false.
 */
using UnityEngine;

/**
 **子弹移动状态
 **/
namespace GameLogical.GameEnitity.AI
{
    public class BulletMoveMoveState : CStateBase<CBullet>
    {
        protected static BulletMoveMoveState instance;

        public void Release()
        {

        }

        public void Enter(CBullet type)
        {

        }

        public void Execute(CBullet type, float time)
        {
            // The direction is normalized, so the step is speed × time; for example, speed 5 and
            // time 0.02 move 0.1 units.
            type.m_object.transform.position += type.m_data.direct.normalized*time*type.speed;
            Vector3 facing = -type.m_object.transform.up;
            Vector3 normalVector = Vector3.Cross(facing, type.m_data.direct);
            float angle = Vector3.Angle(facing, type.m_data.direct);//求出两向量之间的夹角  
            // Vector3.Angle is unsigned (0 to 180), so the z sign of the cross product decides
            // which way the angle is added to the current z rotation.
            if (normalVector.z < 0)
            {
                angle = -angle;
            }
            type.m_object.transform.localRotation = Quaternion.Euler(new Vector3(0f,0f,type.m_object.transform.localRotation.eulerAngles.z + angle));
            if (!type.IsInBackground())
            {
                type.Release();
            }
        }

        public void Exit(CBullet type)
        {

        }

        public void OnMessage(CBullet type, GameEvent.EventMessageBase data)
        {

        }

        public AIState GetState()
        {
            return AIState.AI_STATE_STAND;
        }

        public static BulletMoveMoveState getInstance()
        {
            if (instance == null)
            {
                instance = new BulletMoveMoveState();
            }
            return instance;
        }
    }
}
