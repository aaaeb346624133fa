/*
 * Holds one monster row. A non-null row dictionary goes to the inherited parseData, and csvReader
 * keys the result by id, logging duplicates and keeping the first.
 */
using System.Collections.Generic;
using AppUtility;

/**
 **怪物moudle数据结构
 **/
namespace GameLogical
{
    public class MonsterMoudleData : BassStruct
    {
        public MonsterMoudleData(Dictionary<string, object> dic)
        {
            if (null != dic)
            {
                parseData(dic);
            }
        }

        //ID
        public int id;
        public int name;
        public int icon;
        //属性
        public int level;

        public int pull;

        public int flexible;

        public int durable;


        public int attack;
    }
}
