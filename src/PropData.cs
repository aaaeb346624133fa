/*
 * Holds a prop's timing, buff type, level, extra value, transform and spawn position.
 */
using UnityEngine;

public class PropData : CreatetureData
{
    //消失时间
    public float m_Duration;
    //消失/浮动时间
    public float m_Disapear;
    //Buff类型
    public int m_Type;
    //修改等级
    public int m_Leve;
    //道具附加参数
    public int m_Valu;
    //位置
    public Transform obj;
    public Vector3 m_Position;
    public PropData()
    {
    }
}
