/*
 * Holds one pay row. A non-null row dictionary goes to parseData, and csvReader keys the result by
 * id.
 */
using System.Collections.Generic;
using AppUtility;

namespace GameLogical
{
    public class PayMoudleData : BassStruct
    {
        public PayMoudleData(Dictionary<string, object> dic)
        {
            if (null != dic)
            {
                parseData(dic);
            }
        }

        public int id;
        public string name;
        public string type;
        public int free;
        public string des;
    }
}
