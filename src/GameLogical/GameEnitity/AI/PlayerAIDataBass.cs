/// <summary>
/// 玩家AI数据
/// </summary>
using UnityEngine;

namespace GameLogical.GameEnitity.AI
{
    //--------------------------------------------
    //名称：PlayerAIDataBass
    //功能：玩家AI数据
    //--------------------------------------------
    public class PlayerAIDataBass
    {
        public AIState state;               // AI当前状态
        public float time;                  // 游戏时长
        /// <summary>
        /// Elapsed seconds of the slow-down: CPlayer.Update adds deltaTime while m_data.SpeedDpwnCd
        /// is nonzero and zeroes this once the limit is reached.
        /// </summary>
        public float SpeedDownCD;           // 减速CD
        public float SpeedUpCD;             // 加速CD
        /// <summary>
        /// Summed by PlayerCollectPropState.Execute each frame and compared with m_data.CollectCd.
        /// </summary>
        public float CollectCD;             // 吸收道具CD
        public float debuffCD;              // 受伤扣血
        public float StopCD;                // 麻痹CD
 
    }
    public class PetMoveAIData : PlayerAIDataBass
    {
        public int destObjectId;            // 移动到的目标物体ID
    }

    public class PetPatrolAIData : PlayerAIDataBass
    {
        public Vector3[] patrolPathList;    // 2个巡逻路径点坐标
        public int destPathIndex;           // 移动到的路径链表中索引值
        public PetPatrolAIData()
        {
            // The constructor allocates exactly two points, so indexes 0 and 1 are the only valid
            // ones.
            patrolPathList = new Vector3[2];
        }
    }

    public class PetSatandAIData : PlayerAIDataBass
    {

    }

    public class PetAttackStateData : PlayerAIDataBass
    {
        public int targetObjectId;          // 攻击目标物体的ID
    }

    //--------------------------------------------
    //名称：EnemyPlayerAIDataBass
    //功能：敌人AI数据
    //--------------------------------------------
    public class EnemyPlayerAIDataBass
    {
        public float deltaTime;
        /// <summary>
        /// Every new object starts at 3.
        /// </summary>
        public float remedyTime = 3;
    }


}
