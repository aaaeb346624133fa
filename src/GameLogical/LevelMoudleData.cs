/*
 * Holds one level row, parsed like the other table rows, with an extra OtherIds column turned into
 * the otherIds array.
 */
using System.Collections.Generic;
using AppUtility;

/**
 **关卡控制moudle数据结构
 **/
namespace GameLogical
{
    public class LevelMoudleData:BassStruct
    {
        public LevelMoudleData(Dictionary<string, object> dic)
        {
            if (null != dic)
            {
                parseData(dic);
                // OtherIds is '#'-separated, so "5#6#7" gives [5, 6, 7] with empty pieces dropped.
                // A missing column or a non-numeric piece throws, and with a null dictionary
                // otherIds stays null.
                string a = dic["OtherIds"].ToString();
                string[] c = a.Split(new string[] { "#" }, System.StringSplitOptions.RemoveEmptyEntries);
                otherIds = new int[c.Length];
                for (int i = 0; i < c.Length; i++)
                {
                    otherIds[i] = int.Parse(c[i]);
                }
            }
        }

        //ID
        public int id;
        public int Name;
        public int EnergyCost;
        public int OpenNextNeed;
        public int Length;
        public int Rangking;
        public int MaxHit;
        public int StarScore1;
        public int MoneyReceive1;
        public int StarScore2;
        public int MoneyReceive2;
        public int StarScore3;
        public int MoneyReceive3;
        public int[] otherIds;
    }
}
