/*
 * Base data for game units, with a default speed of 0.6, start position (0, -188, 0) and scale
 * (0.7, 0.7, 1); FightCreatureData adds a server id, blood, maxBlood and attack.
 */
using UnityEngine;

//--------------------------------------------
//名称：CreatetureData
//功能：单位的基础数据模型
//--------------------------------------------
public class CreatetureData
{
    public string id;
    public float moveSpeed = 0.6f;
    public Vector3 srcPos = new Vector3(0, -188f, 0);
    public Vector3 srcScale = new Vector3(0.7f, 0.7f, 1f);
    public GameObject obj;
    public int moudleID;             //ID是子弹和敌机所共享的索引值。
    public GameObject buffObject;
};


//--------------------------------------------
//名称：FightCreatureData
//功能：出战基础战斗数据，主要用来区分玩家和敌人策划填表用
//--------------------------------------------
public class FightCreatureData : CreatetureData
{
    public string severId;
    public int blood;
    public int maxBlood;
    public int attack;
}
