/*
 * Server and represent ids read from a dictionary; with a null dictionary both stay 0.
 */
using System.Collections.Generic;
using AppUtility;

namespace common
{
    public class ServerArea : BassStruct
    {
        public int severId;
        public int representId;

        public ServerArea(Dictionary<string, object> dic)
        {
            if (dic != null)
            {
                parseData(dic);
            }
        }
    }
}
