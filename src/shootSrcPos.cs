/// <summary>
/// 初始化坐标
/// </summary>
using UnityEngine;

public class ShootSrcPos    
{
    /// <summary>
    /// Fourteen start positions: entry 1 is (0, -282.05, 0) and every other entry is (0, 282.05,
    /// 0). The array is static and shared, so a write is seen by every reader.
    /// </summary>
    static public Vector3[] ShootPos = new Vector3[14] { new Vector3(0, 282.05f, 0), new Vector3(0, -282.05f, 0), new Vector3(0, 282.05f, 0), new Vector3(0, 282.05f, 0), new Vector3(0, 282.05f, 0) , new Vector3(0, 282.05f, 0), new Vector3(0, 282.05f, 0), new Vector3(0, 282.05f, 0), new Vector3(0, 282.05f, 0), new Vector3(0, 282.05f, 0), new Vector3(0, 282.05f, 0), new Vector3(0, 282.05f, 0), new Vector3(0, 282.05f, 0), new Vector3(0, 282.05f, 0) };
}
