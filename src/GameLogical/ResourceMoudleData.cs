/*
 * Holds one resource row filled through parseData. csvReader keys it by the uppercase ID field and
 * logs a duplicate instead of adding it.
 */
using System.Collections.Generic;
using AppUtility;

/**
 **资源moudle数据结构
 **/
namespace GameLogical
{
    public class ResourceMoudleData : BassStruct
    {
        public ResourceMoudleData(Dictionary<string, object> dic)
        {
            if (null != dic)
            {
                parseData(dic);
            }
        }

        //ID
        public int ID;
        public string path;
        public string name;
        public string headPath;
        public string headName;
        public string packagePath;
    }
}
