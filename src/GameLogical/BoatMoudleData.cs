/*
 * Holds one row of the boat table. The constructor passes the row dictionary to the inherited
 * parseData, and csvReader stores the result under id. A null dictionary skips parsing and leaves
 * every field at its default.
 */
using System.Collections.Generic;
using AppUtility;

/**
 **船体Moudle数据
 **/
namespace GameLogical
{
    public class BoatMoudleData:BassStruct
    {
        public BoatMoudleData(Dictionary<string, object> dic)
        {
            if (null != dic)
            {
                parseData(dic);
            }
        }

        public int id;
        public string name;
        public int pull;
        public int flexible;
        public int durable;
        public int pullGrowth;
        public int flexibleGrowth;
        public int durableGrowth;
        public int type;
        public int cost;
        public int manbers;
        public string des;
    }
}
