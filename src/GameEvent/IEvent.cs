/*
 * Declares the interface through which objects receive EventMessageBase messages, and the enum of
 * categories a message can belong to, starting from a null model at 0.
 */
namespace GameEvent
{
    //其他类型对象实现的interface
    public interface IEvent
    {
        void OnMessage(EventMessageBase message);
    }
    public enum EventMessageModel
    {
        eEventMessageModel_Null = 0,

        eEVentMessageModel_Wall,	//墙壁或场景中的障碍

        eEventMessageModel_Enitity, //存在在场景中的,

        eEventMessageModel_Skill, //技能
        
        eEventMessageModel_Guide, //新手引导

		eEventMessageModel_Player,	//玩家

        eEventMessageModel_Bullet,  //子弹

        eEventMessageModel_Shoot,   //炮塔

        eEventMessageModel_Prop,    //道具

        eEventMessageModel_SDK,     //传给SdkMgr的接口

        eEventMessageModel_Monster


    }
}
