/*
 * Per-shoot data shared by CShoot and its states. The constructor sets destID and scrID to -1 and
 * direct to Up. canShoot starts true and isShoot false.
 */
using UnityEngine;

public class ShootData : CreatetureData
{
    public enum ShootDirect
    {
        Down = 0,
        Up,
        Right,
        Left,
    }

    //当前第几个鱼（左右同型号的鱼算两个格子）
    public int nowInitNum;

    //是靠近前还是靠近后
    public bool isFront;

    /// <summary>
    /// With AIType 1, ShootMoveState switches to ShootAttackState once, below local y 70.
    /// </summary>
    public int AIType;
    public int destID;
    public int scrID;
    //鱼叫声
    public string audioPath;
    //鱼
    public ShootDirect direct;
    //鱼的总血量
    public int maxBlood;
    //鱼的身上火焰
    public int blood;
    //箱子类型
    public int shootType;
    //鱼的位置
    public GameObject obj;
    public float cdTime;
    public int lv;

    //控制
    public float debuffCd;
    /// <summary>
    /// Timer for the destroy and cut states; it is reset to 0 once it passes 0.5.
    /// </summary>
    public float destroyCd;
    public Vector3 m_Position;
    public bool canShoot = true;
    public float bufferSpeed;
    public bool isShoot = false;

    public ShootData()
    {
        destID = -1;
        scrID = -1;
        direct = ShootDirect.Up;
    }
}
