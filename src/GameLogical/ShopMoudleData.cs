/*
 * Holds one shop row. A non-null row dictionary goes to the inherited parseData, and csvReader
 * keys the result by id and keeps the first of any duplicates.
 */
using System.Collections.Generic;
using AppUtility;

/**
 **商店购买moudle数据结构
 **/
namespace GameLogical
{
    public class ShopMoudleData : BassStruct
    {
        public ShopMoudleData(Dictionary<string, object> dic)
        {
            if (null != dic)
            {
                parseData(dic);
            }
        }

        //ID
        public int id;
        //商品icon
        public int icon;
        //名称
        public string name;
        //描述
        public string des;
        //类型：0--道具，1--英雄，2--坐骑
        public int type;
        //价格:人民币
        public int price;
    }
}
