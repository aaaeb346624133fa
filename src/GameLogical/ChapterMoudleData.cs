/*
 * Holds one chapter row, parsed like the other table rows, with an extra LevelIds column split
 * into the levelIds array.
 */
using System.Collections.Generic;
using AppUtility;

/**
 **人物章节控制moudle数据结构
 **/
namespace GameLogical
{
    public class ChapterMoudleData:BassStruct
    {
        public ChapterMoudleData(Dictionary<string, object> dic)
        {
            if (null != dic)
            {
                parseData(dic);
                // LevelIds is '#'-separated, so "101#102#" gives [101, 102] with empty pieces
                // dropped. A missing column or a non-numeric piece throws, and a null dictionary
                // leaves levelIds null.
                string a = dic["LevelIds"].ToString();
                string[] c = a.Split(new string[] { "#" }, System.StringSplitOptions.RemoveEmptyEntries);
                levelIds = new int[c.Length];
                for (int i = 0; i < c.Length; i++)
                {
                    levelIds[i] = int.Parse(c[i]);
                }
            }
        }

        //ID
        public int id;
        public int[] levelIds;
        public int Score;
    }
}
