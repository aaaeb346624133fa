/*
 * An id and string pair read from a dictionary; a null dictionary leaves id at 0 and str null.
 */
using System.Collections.Generic;
using AppUtility;
using UnityEngine;

namespace common
{
    public class DictionaryData : BassStruct
    {
        public int id;
        public string str;

        public DictionaryData(Dictionary<string, object> dic)
        {
            if (dic != null)
            {
                parseData(dic);
            }
        }
    }
}
