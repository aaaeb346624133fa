/*
 * Copies between an object's public fields and a string-keyed dictionary by reflection, matching
 * keys to field names, so a subclass gets both conversions just by declaring public fields.
 */
using System.Reflection;
using System.Collections.Generic;
namespace AppUtility
{
    /// <summary>
    /// 结构体基类，用于实例字段和字典间的转换
    /// </summary>
    public class BassStruct
    {
        public BassStruct()
        {
        }

        /// <summary>
        /// 由字典复制到结构体实例
        /// </summary>
        /// <param name="dic">要赋值的字典</param>
        public void parseData(Dictionary<string, object> dic)
        {
            // Fields with no matching key keep their current value, and keys with no matching
            // field are ignored.
            FieldInfo[] fieldArr = this.GetType().GetFields();
            foreach (FieldInfo info in fieldArr)
            {
                if (dic.ContainsKey(info.Name))
                {
                    try
                    {
                        // A value that SetValue cannot assign, such as one of the wrong type,
                        // throws, and the empty catch skips only that field.
                        info.SetValue(this, dic[info.Name]);
                    }
                    catch
                    {
                    }
                }
            }
        }

        /// <summary>
        /// 由结构体实例复制到字典
        /// </summary>
        /// <returns>复制出来的字典</returns>
        public virtual Dictionary<string, object> structToDic()
        {
            Dictionary<string, object> myDictionary = new Dictionary<string, object>();
            // Each public field becomes one entry, keyed by field name and holding the field's
            // current value.
            FieldInfo[] fieldArr = this.GetType().GetFields();
            foreach (FieldInfo info in fieldArr)
            {
                myDictionary.Add(info.Name, info.GetValue(this));
            }
            return myDictionary;
        }
    }
}
