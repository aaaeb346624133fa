/*
 * Shoot-model messages that CShoot.OnMessage dispatches on. Open has an empty handler, Close
 * starts ShootDestroyState, Cut takes 200 from maxBlood or destroys the shoot, and Stop freezes
 * firing.
 */
using common;

namespace GameLogical.GameEnitity
{
    public class ShootOpenMessage : GameEvent.EventMessageBase
    {
        public ShootOpenMessage()
        {
            eventMessageModel = GameEvent.EventMessageModel.eEventMessageModel_Shoot;
            eventMessageAction = (int)ShootState.eEventMessageType_Open;
        }
    }
    public class ShootCloseMessage : GameEvent.EventMessageBase
    {
        public ShootCloseMessage()
        {
            eventMessageModel = GameEvent.EventMessageModel.eEventMessageModel_Shoot;
            eventMessageAction = (int)ShootState.eEventMessageType_Close;
        }
    }
    public class ShootCutMessage : GameEvent.EventMessageBase
    {
        public ShootCutMessage()
        {
            eventMessageModel = GameEvent.EventMessageModel.eEventMessageModel_Shoot;
            eventMessageAction = (int)ShootState.eEventMessageType_Cut;
        }
    }
    public class ShootStopMessage : GameEvent.EventMessageBase
    {
        /// <summary>
        /// Freeze duration that CShoot copies into debuffCd. CShoot casts every Stop-action message
        /// to this type, so Stop must be sent with it.
        /// </summary>
        public float Cdtime;

        public ShootStopMessage()
        {
            eventMessageModel = GameEvent.EventMessageModel.eEventMessageModel_Shoot;
            eventMessageAction = (int)ShootState.eEventMessageType_Stop;
        }
    }
    
}
