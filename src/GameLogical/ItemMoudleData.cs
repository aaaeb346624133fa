/*
 * Holds one item row. The constructor passes a non-null row dictionary to the inherited parseData,
 * and csvReader keys the result by id.
 */
using System.Collections.Generic;
using AppUtility;

/**
 **道具moudle数据结构
 **/
namespace GameLogical
{
    public class ItemMoudleData:BassStruct
    {
        public ItemMoudleData(Dictionary<string, object> dic)
        {
            if (null != dic)
            {
                parseData(dic);
            }
        }

        //ID
        public int id;
        public int icon;
        public int buffType;
        public string describe;
    }
}
