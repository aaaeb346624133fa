/*
 * Holds one owner and its current state, and forwards every call to that state with the owner as
 * argument, so one state object such as BulletMoveMoveState.getInstance() can serve many owners.
 * Nothing runs until SetState or ChangeState supplies a state.
 */
namespace GameLogical.GameEnitity.AI
{
    //--------------------------------------------
    //名称：StateMachine
    //功能：状态机, 每帧执行当前状态
    //--------------------------------------------
    public class StateMachine<T>
    {
        private T m_owner;
        private CStateBase<T> m_currentState;

        public StateMachine(T owner)
        {
            m_owner = owner;
        }

        //--------------------------------------------
        //名称：SetState
        //功能：设为当前状态并进入
        //--------------------------------------------
        public void SetState(CStateBase<T> state)
        {
            // SetState does not call Exit on a previous state; use ChangeState to leave one first.
            // Passing null throws at Enter.
            m_currentState = state;
            m_currentState.Enter(m_owner);
        }

        //--------------------------------------------
        //名称：ChangeState
        //功能：退出当前状态, 再进入新状态
        //--------------------------------------------
        public void ChangeState(CStateBase<T> state)
        {
            // With no current state, as before the first SetState, ChangeState just enters the new
            // one.
            if (m_currentState != null)
            {
                m_currentState.Exit(m_owner);
            }
            SetState(state);
        }

        public CStateBase<T> GetState()
        {
            return m_currentState;
        }

        //--------------------------------------------
        //名称：Update
        //功能：执行当前状态
        //--------------------------------------------
        public void Update(float deltaTime)
        {
            // Before any state is set, Update does nothing.
            if (m_currentState != null)
            {
                m_currentState.Execute(m_owner, deltaTime);
            }
        }
    }
}
