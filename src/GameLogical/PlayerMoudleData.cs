/*
 * Holds one player row filled through parseData. csvReader adds it by id without a duplicate
 * check, so a repeated id throws there.
 */
using System.Collections.Generic;
using AppUtility;

/**
 **人物moudle的数据结构
 **/
namespace GameLogical
{
    public class PlayerMoudleData:BassStruct
    {
        public PlayerMoudleData(Dictionary<string, object> dic)
        {
            if (null != dic)
            {
                parseData(dic);
            }
        }

        //模型ID
        public int id;
        public int professionID;
        public string professionName;
        public int imageID;
        public int sex;
        //职业描述
        public string describe;
        //英雄提升
        public string PowerUp1;
        public string PowerUp2;
    }
}
