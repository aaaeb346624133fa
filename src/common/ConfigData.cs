/*
 * Server addresses and ports, data file names and version strings, filled from a key/value
 * dictionary by the inherited parseData.
 */
using System.Collections.Generic;
using AppUtility;

namespace common
{
    public class ConfigData : BassStruct
    {
        public int userServerPort;
        public int connectServerPort;
        public string userServerIP = string.Empty;
        public string connectServerIP = string.Empty;
        public string connectChatServerIP;
        public int connectChatServerPort;

        public string dataPath;
        public string monsterCsv;
        public string resouce;
        public string dictionaryCsv;
        public string buffCsv;
        public string playerCsv;
        public string itemCsv;
        public string skillCsv;
        public string version;	//版本号
        public string CodeId;   //第三方生成CodeId
        public string resourceVersion;
        //判断是否加载本地数据
        public int isLocalData;
        /// <summary>
        /// userServerIP and connectServerIP start as empty strings and version is made empty before
        /// parseData fills fields from dic; the other strings start as null.
        /// </summary>
        public ConfigData(Dictionary<string, object> dic)
        {
            version = string.Empty;
            parseData(dic);
        }
    }
}
