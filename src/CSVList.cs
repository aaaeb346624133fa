/*
 * Keeps a list of TextAsset tables set in the Inspector. Start runs the file manager singleton's
 * Init and then LoadData. GetCsvData returns the first asset whose name matches, or null if none
 * does.
 */
using System.Collections.Generic;
using UnityEngine;
using GameLogical;

public class CSVList : MonoBehaviour
{
    public List<TextAsset> csv;
    private bool flage;

    public void Start()
    {
        Singleton<common.fileMgr>.GetInstance().Init();
        Singleton<common.fileMgr>.GetInstance().LoadData();
        flage = true;
    }
    public TextAsset GetCsvData(string name)
    {
        for (int i = 0; i < csv.Count; ++i)
        {
            if (csv[i].name == name)
            {
                return csv[i];
            }
        }
        return null;
    }
    public void Update()
    {

    }
}
