/*
 * Lists the AI states an entity can be in; CStateBase.GetState reports one of them, and
 * AI_STATE_NULL, valued 0, means no state.
 */
namespace GameLogical.GameEnitity.AI
{
    //--------------------------------------------
    //名称：AIState
    //功能：实体当前所处的AI状态
    //--------------------------------------------
    public enum AIState
    {
        AI_STATE_NULL,          // 没有状态
        AI_STATE_STAND,         // 待机
        AI_STATE_MOVE,          // 移动
        AI_STATE_DEATH,         // 死亡
        AI_STATE_SMALL,         // 收集道具
        AI_STATE_INVINVIBLE,    // 无敌
    }
}
