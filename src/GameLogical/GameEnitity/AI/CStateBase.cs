/*
 * Declares the callbacks StateMachine calls on a state: Enter from SetState, Execute from each
 * Update with the elapsed time, and Exit from ChangeState. Each call receives the owner.
 */
namespace GameLogical.GameEnitity.AI
{
    //--------------------------------------------
    //名称：CStateBase
    //功能：状态机的状态接口, T为状态的拥有者
    //--------------------------------------------
    public interface CStateBase<T>
    {
        void Release();
        void Enter(T type);
        void Execute(T type, float time);
        void Exit(T type);
        void OnMessage(T type, GameEvent.EventMessageBase data);
        AIState GetState();
    }
}
