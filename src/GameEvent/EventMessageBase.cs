/*
 * A base event message holding a model tag and an action number, which start as
 * eEventMessageModel_Null and 0.
 */
namespace GameEvent
{
    public class EventMessageBase
    {
        /// <summary>
        /// 事件触发
        /// </summary>
        public EventMessageModel eventMessageModel;
        public int eventMessageAction;

        public EventMessageBase()
        {
            eventMessageModel = EventMessageModel.eEventMessageModel_Null;
            eventMessageAction = 0;
        }
    }
}
