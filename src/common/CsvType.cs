/**
 **表格类型: csvReader依类型生成对应的数据结构
 **/
namespace common
{
    /// <summary>
    /// fileMgr keys its loaded csvReader tables by these values, so each type holds at most one
    /// table.
    /// </summary>
    public enum CsvType
    {
        CSV_TYPE_PLAYER,
        CSV_TYPE_RESOUCE,
        CSV_TYPE_DICTIONARY,
        CSV_TYPE_SKILL,
        CSV_TYPE_BOAT,
        CSV_TYPE_ITEM,
        CSV_TYPE_LEVEL,
        CSV_TYPE_PAY,
        CSV_TYPE_OTHER,
        CSV_TYPE_MONSTER,
        CSV_TYPE_CHAPTER,
        CSV_TYPE_SHOP,
    }
}
