/*
 * Holds one placement row of the "other" table. A non-null row dictionary goes to the inherited
 * parseData, and csvReader keys the result by id and keeps the first row when ids repeat.
 */
using System.Collections.Generic;
using AppUtility;

/**
 **其他moudle数据结构
 **/
namespace GameLogical
{
    public class OthersMoudleData : BassStruct
    {
        public OthersMoudleData(Dictionary<string, object> dic)
        {
            if (null != dic)
            {
                parseData(dic);
            }
        }

        //ID
        public int id;
        public int LevelId;
        //type == 1 英雄 type == 2 怪物 type == 3 道具
        public int type;
        public int OtherId;
        public int distance;
        public int xAxes;
        //1--鱼，2--撞击， 3--技能
        public int AIId;
    }
}
