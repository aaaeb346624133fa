/*
 * Loads the game's CSV tables and serves their rows by id. Init must run first; it finds the
 * CSVList on the object named GameMain(Clone). LoadData then parses seven named tables through
 * csvReader and stores each under its CsvType. GetData looks a row up by id in the table of the
 * given type.
 */
using System.Collections.Generic;
using AppUtility;
using UnityEngine;

/**
 **表格管理: 读取CSVList中的表格, 按id和类型取数据
 **/
namespace common
{
    public class fileMgr : Singleton<fileMgr>
    {
        private CSVList m_csvList;
        private Dictionary<CsvType, csvReader> m_csvDataDic = new Dictionary<CsvType, csvReader>();
        //章节表(用于统计章节数量)
        public csvReader chapterCsvData;

        //--------------------------------------------
        //名称：Init
        //功能：找到GameMain上的表格列表
        //--------------------------------------------
        public void Init()
        {
            // The name must match exactly; if Find returns null, the GetComponent call throws.
            m_csvList = GameObject.Find("GameMain(Clone)").GetComponent<CSVList>();
        }

        //--------------------------------------------
        //名称：LoadData
        //功能：读取游戏用到的表格
        //--------------------------------------------
        public void LoadData()
        {
            LoadCsv("Boat", CsvType.CSV_TYPE_BOAT);
            LoadCsv("Item", CsvType.CSV_TYPE_ITEM);
            LoadCsv("Level", CsvType.CSV_TYPE_LEVEL);
            chapterCsvData = LoadCsv("Chapter", CsvType.CSV_TYPE_CHAPTER);
            LoadCsv("Others", CsvType.CSV_TYPE_OTHER);
            LoadCsv("Monster", CsvType.CSV_TYPE_MONSTER);
            LoadCsv("Shop", CsvType.CSV_TYPE_SHOP);
        }

        private csvReader LoadCsv(string name, CsvType type)
        {
            csvReader reader = new csvReader();
            reader.Init(m_csvList.GetCsvData(name).text, type);
            // Loading a type again replaces its earlier reader.
            m_csvDataDic[type] = reader;
            return reader;
        }

        //--------------------------------------------
        //名称：GetData
        //功能：按id取表格中的一行, 没有时返回null
        //--------------------------------------------
        public BassStruct GetData(int id, CsvType type)
        {
            csvReader reader;
            BassStruct data;
            // A type that was never loaded and an id missing from its table both give null, so
            // callers must check the result.
            if (m_csvDataDic.TryGetValue(type, out reader) && reader.dataDic.TryGetValue(id, out data))
            {
                return data;
            }
            return null;
        }
    }
}
