/*
 * Parses CSV text into typed row objects keyed by integer id. The first line supplies column
 * names. Each later line with the same cell count is written as a JSON object string, deserialized
 * to a dictionary, handed to the row class chosen by CsvType and stored in dataDic. The three Init
 * methods parse every row at once, and one of them then calls a finish callback. UpdateCsv instead
 * parses up to 50000 lines per call from initNum, using lineArray, type and finishAction, and
 * calls finishAction after the last batch.
 */
using AppUtility;
using System;
using System.Collections.Generic;
using UnityEngine;
using GameLogical;
/**
 **Csv读取，解析工具类
 **/
namespace common
{
    public class csvReader
    {
        /// <summary>
        /// Receives the source asset once every row has been parsed.
        /// </summary>
        public delegate void FinishAction(TextAsset asset);

        CsvType type;
        FinishAction finishAction;
        TextAsset asset;
        protected string[] lineArray;
        protected string[] itemNameArray;
        protected string stringData;
        /// <summary>
        /// Parsed rows keyed by id; each Init call replaces it with a new, empty dictionary.
        /// </summary>
        public Dictionary<int, BassStruct> dataDic;
        /// <summary>
        /// Batch size for UpdateCsv; initNum is the next line to parse and starts at 1 to skip the
        /// header.
        /// </summary>
        private int m_csvStepNum = 50000;
        private int initNum = 1;

        /**
         **同步加载
         **/
        public void Init(string data, CsvType type, FinishAction callBackAction, TextAsset asset)
        {
            // CRLF and LF both become CR before splitting, so "a\r\nb\nc" gives three lines. A
            // trailing newline adds an empty last line, which Serialize skips unless the header
            // has exactly one column. Every comma separates a cell, including commas inside
            // quotes.
            data = data.Replace("\r\n", "\r").Replace('\n', '\r');
            lineArray = data.Split('\r');
            dataDic = new Dictionary<int, BassStruct>();
            //得到对应属性名称
            itemNameArray = lineArray[0].Split(',');
            this.asset = asset;
            this.type = type;
            this.finishAction = callBackAction;
            for (int i = 1; i < lineArray.Length; i++)
            {
                Serialize(lineArray[i].Split(','), type);
            }
            // The callback runs only after all rows are in dataDic.
            if (null!=finishAction)
            {
                finishAction(asset);
            }

            // The working arrays are dropped after a full parse, and only dataDic is kept.
            lineArray = null;
            itemNameArray = null;
            stringData = null;
        }

        /// <summary>
        /// Parses every row immediately on the calling thread, like Init, but stores no type, asset
        /// or callback.
        /// </summary>
        public void InitAync(string data, CsvType type)
        {
            data = data.Replace("\r\n", "\r").Replace('\n', '\r');
            lineArray = data.Split('\r');
            dataDic = new Dictionary<int, BassStruct>();
            itemNameArray = lineArray[0].Split(',');
            for (int i = 1; i < lineArray.Length; i++)
            {
                Serialize(lineArray[i].Split(','), type);
            }

            lineArray = null;
            itemNameArray = null;
            stringData = null;
        }

        /**
         **复杂类型同步加载
         **/
        public void Init(string data, CsvType type)
        {
            // Stores type, but no callback or asset, and parses every row now.
            data = data.Replace("\r\n", "\r").Replace('\n', '\r');
            lineArray = data.Split('\r');
            dataDic = new Dictionary<int, BassStruct>();
            //得到对应属性名称
            itemNameArray = lineArray[0].Split(',');
            this.type = type;
            for (int i = 1; i < lineArray.Length; i++)
            {
                Serialize(lineArray[i].Split(','), type);
            }

            lineArray = null;
            itemNameArray = null;
            stringData = null;
        }

        public void UpdateCsv()
        {
            // With no callback there is nothing pending. After the final batch finishAction is
            // cleared, so later calls return here.
            if (finishAction == null)
            {
                return;
            }
            int finalNum = initNum + m_csvStepNum;
            if (finalNum > lineArray.Length)
            {
                finalNum = lineArray.Length;
            }
            for (int i = initNum; i < finalNum; i++)
            {
                Serialize(lineArray[i].Split(','), type);
            }
            if (finalNum == lineArray.Length && finishAction != null)
            {
                finishAction(asset);
                finishAction = null;
            }
            initNum = finalNum;
        }

        private void Serialize(string[] lineData, CsvType type)
        {
            // A row whose cell count differs from the header is skipped with no log, which also
            // drops blank lines.
            if (itemNameArray.Length != lineData.Length)
            {
                return;
            }
            // Builds a JSON object by hand from the header and the row. Cells that float.Parse
            // accepts go in bare and all others are quoted. For example, header id,name and row
            // 7,boat give {"id":7,"name":"boat",}.
            stringData = "{";
            for (int i = 0; i < itemNameArray.Length; i++)
            {
                stringData += ('\"' + itemNameArray[i] + '\"');
                stringData += (":");
                try
                {
                    float.Parse(lineData[i]);
                    stringData += (lineData[i]);
                }
                catch
                {
                    stringData += ('\"');
                    stringData += (lineData[i]);
                    stringData += ('\"');
                }
                stringData += (",");
            }
            stringData += "}";
            Dictionary<string, object> dic = (Dictionary<string, object>)Json.Deserialize(stringData);

            switch (type)
            {
                // Player rows are added without a duplicate check, so a repeated id makes
                // Dictionary.Add throw. The other types log the duplicate and keep the first row.
                case CsvType.CSV_TYPE_PLAYER:
                    PlayerMoudleData pmd = new PlayerMoudleData(dic);
                    dataDic.Add(pmd.id, pmd);
                    break;
                case CsvType.CSV_TYPE_RESOUCE:
                    ResourceMoudleData rmd = new ResourceMoudleData(dic);
                    if (dataDic.ContainsKey(rmd.ID))
                    {
                        Debug.LogError("resource moudle data have same id:" + rmd.ID);
                    }
                    else
                    {
                        dataDic.Add(rmd.ID, rmd);
                    }
                    break;
                case CsvType.CSV_TYPE_DICTIONARY:
                    DictionaryData dictionaryData = new DictionaryData(dic);
                    if (dataDic.ContainsKey(dictionaryData.id))
                    {
                        Debug.LogError("dictionary moudle data have same id:" + dictionaryData.id);
                    }
                    else
                    {
                        dataDic.Add(dictionaryData.id, dictionaryData);
                    }
                    break;
                case CsvType.CSV_TYPE_SKILL:
                    SkillMoudleData smd = new SkillMoudleData(dic);
                    // The list columns are read from the raw dictionary after construction, and
                    // ToString turns numeric cells back into text. Empty pieces are skipped, so
                    // "12##13" adds 12 and 13. A missing column throws.
                    string effectIdTemp = dic["effectID"].ToString();
                    string[] splitTemp = effectIdTemp.Split('#');
                    for (int i = 0; i < splitTemp.Length; ++i)
                    {
                        if (splitTemp[i] != string.Empty)
                        {
                            smd.effectID.Add(int.Parse(splitTemp[i]));
                        }
                    }

                    string bufferIdTemp = dic["buffer"].ToString();
                    string[] bufferList = bufferIdTemp.Split('#');
                    for (int i = 0; i < bufferList.Length; ++i)
                    {
                        if (bufferList[i] != string.Empty)
                        {
                            smd.buffer.Add(int.Parse(bufferList[i]));
                        }
                    }
                    string buffRateIdTemp = dic["buffRate"].ToString();
                    string[] buffRateList = buffRateIdTemp.Split('#');
                    for (int i = 0; i < buffRateList.Length; ++i)
                    {
                        if (buffRateList[i] != string.Empty)
                        {
                            smd.buffRate.Add(int.Parse(buffRateList[i]));
                        }
                    }
                    // A duplicate skill id is logged and the fully built later row is discarded.
                    if (dataDic.ContainsKey(smd.id))
                    {
                        Debug.LogError("skill moudle data have same id:" + smd.id);
                    }
                    else
                    {
                        dataDic.Add(smd.id, smd);
                    }
                    break;
                case CsvType.CSV_TYPE_BOAT:
                    BoatMoudleData bmd = new BoatMoudleData(dic);
                    if (dataDic.ContainsKey(bmd.id))
                    {
                        Debug.LogError("boat moudle data have same id:" + bmd.id);
                    }
                    else
                    {
                        dataDic.Add(bmd.id, bmd);
                    }
                    break;
                case CsvType.CSV_TYPE_ITEM:
                    ItemMoudleData itemmd = new ItemMoudleData(dic);
                    if (dataDic.ContainsKey(itemmd.id))
                    {
                        Debug.LogError("item moudle data have same id:" + itemmd.id);
                    }
                    else
                    {
                        dataDic.Add(itemmd.id, itemmd);
                    }
                    break;
                case CsvType.CSV_TYPE_LEVEL:
                    // The Level and Chapter constructors also split their '#' columns, so a bad or
                    // missing id list throws during construction, before the duplicate check.
                    LevelMoudleData lmd = new LevelMoudleData(dic);
                    if (dataDic.ContainsKey(lmd.id))
                    {
                        Debug.LogError("Level moudle data have same id:" + lmd.id);
                    }
                    else
                    {
                        dataDic.Add(lmd.id, lmd);
                    }
                    break;
                case CsvType.CSV_TYPE_PAY:
                    PayMoudleData payData = new PayMoudleData(dic);
                    if (dataDic.ContainsKey(payData.id))
                    {
                        Debug.LogError("Pay moudle data have same id:" + payData.id);
                    }
                    else
                    {
                        dataDic.Add(payData.id, payData);
                    }
                    break;
                case CsvType.CSV_TYPE_OTHER:
                    OthersMoudleData omd = new OthersMoudleData(dic);
                    if (dataDic.ContainsKey(omd.id))
                    {
                        Debug.LogError("other moudle data have same id:" + omd.id);
                    }
                    else
                    {
                        dataDic.Add(omd.id, omd);
                    }
                    break;
                case CsvType.CSV_TYPE_MONSTER:
                    MonsterMoudleData mmd = new MonsterMoudleData(dic);
                    if (dataDic.ContainsKey(mmd.id))
                    {
                        Debug.LogError("Monster moudle data have same id:" + mmd.id);
                    }
                    else
                    {
                        dataDic.Add(mmd.id, mmd);
                    }
                    break;
                case CsvType.CSV_TYPE_CHAPTER:
                    ChapterMoudleData chapter = new ChapterMoudleData(dic);
                    if (dataDic.ContainsKey(chapter.id))
                    {
                        Debug.LogError("chapter moudle data have same id:" + chapter.id);
                    }
                    else
                    {
                        dataDic.Add(chapter.id, chapter);
                    }
                    break;
                // A CsvType with no case here parses the row and then discards it.
                case CsvType.CSV_TYPE_SHOP:
                    ShopMoudleData shopData = new ShopMoudleData(dic);
                    if (dataDic.ContainsKey(shopData.id))
                    {
                        Debug.LogError("shop moudle data have same id:" + shopData.id);
                    }
                    else
                    {
                        dataDic.Add(shopData.id, shopData);
                    }
                    break;
            }
        }
    }
}
