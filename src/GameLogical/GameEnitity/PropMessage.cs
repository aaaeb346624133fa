/*
 * Prop-model messages for creating, hitting and removing a prop. CProp.OnMessage switches a prop
 * to PropCreatState on Creat and to PropDestroyState on Destroy, and does nothing on Hit.
 */
using common;

namespace GameLogical.GameEnitity
{
    //Buff创建
    public class PropCreatMessage : GameEvent.EventMessageBase
    {
        public PropCreatMessage()
        {
            eventMessageModel = GameEvent.EventMessageModel.eEventMessageModel_Prop;
            // The action is the PropState value as an int, which CProp.OnMessage casts back.
            eventMessageAction = (int)PropState.eEventMessageType_Creat;
        }
    }

    //Buff碰撞
    public class PropHitMessage : GameEvent.EventMessageBase
    {
        public PropHitMessage()
        {
            eventMessageModel = GameEvent.EventMessageModel.eEventMessageModel_Prop;
            eventMessageAction = (int)PropState.eEventMessageType_Hit;
        }
    }

    //Buff离开
    public class PropDestroyMessage : GameEvent.EventMessageBase
    {
        public PropDestroyMessage()
        {
            eventMessageModel = GameEvent.EventMessageModel.eEventMessageModel_Prop;
            eventMessageAction = (int)PropState.eEventMessageType_Destroy;
        }
    }

}
