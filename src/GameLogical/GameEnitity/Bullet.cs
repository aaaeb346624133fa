/*
 * Data and event messages for bullets. BulletData extends CreatetureData with source and target
 * IDs, a travel direction, hit points, level time and the shooter. Each message class tags itself
 * as a bullet-model event with either the normal action or the die action.
 */
using UnityEngine;

namespace GameLogical.GameEnitity
{
    public class BulletData:CreatetureData
    {
        public int destID;
        public int scrID;
        public string audioPath;
        public Vector3 direct;
        public int maxBlood;
        public int blood;
        public GameObject obj;
        public float levelTime;
        public CShoot m_Shoot;
        //反射次数
        public int reboundNum;
        //图标名
        public string bulletSpriteName;

        public BulletData()
        {
            // Here -1 marks no target or source yet, and the default direction points slightly
            // down in y. The id is read from GameDateMgr's bulletId, which this constructor does
            // not advance.
            destID = -1;
            scrID = -1;
            direct = new Vector3(0, -0.1f, 0);
            id = Singleton<GameDateMgr>.GetInstance().bulletId.ToString();
        }
    }

    /**
     **子弹normal事件类型
     **/
    public class BulletNormalMessage : GameEvent.EventMessageBase
    {
        public BulletNormalMessage()
        {
            eventMessageModel = GameEvent.EventMessageModel.eEventMessageModel_Bullet;
            eventMessageAction = (int)BulletState.eEventMessageType_Nornal;
        }
    }

    /**
    **子弹移动完成消息事件类型
    **/
    public class BulletDieMessage : GameEvent.EventMessageBase
    {
        public BulletDieMessage()
        {
            eventMessageModel = GameEvent.EventMessageModel.eEventMessageModel_Bullet;
            eventMessageAction = (int)BulletState.eEventMessageType_Die;
        }
    }
}
