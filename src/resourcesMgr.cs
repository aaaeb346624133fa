/*
 * Caches every GameObject prefab under Resources/Prefab by name, and can also load a single prefab
 * directly by name.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 管理加载出的资源。
/// </summary>
public class resourcesMgr : Singleton<resourcesMgr>
{
    public  Dictionary<string, GameObject> m_resourceList;



    /// <summary>
    /// 加载所有prefab对象资源，释放当前已加载资源
    /// </summary>
    public  void LoadAllAssert()
    {
        // A new dictionary replaces any earlier one, so each call rebuilds the cache from scratch.
        m_resourceList = new Dictionary<string, GameObject>();

        UnityEngine.Object[] assetList = Resources.LoadAll("Prefab");

        foreach(UnityEngine.Object go in assetList)
        {
            System.Type objtype = go.GetType();

            if(objtype == typeof(GameObject))
            {
                // For duplicate names the first prefab is kept and later ones are only logged.
                if (!m_resourceList.ContainsKey(go.name))
                {
                    m_resourceList.Add(go.name, go as GameObject);
                }
                else
                {
                    Debug.LogError("same resource name:" + go.name);
                }
                
            }
        }
    }

    /// <summary>
    /// 加载指定prefab对象资源
    /// </summary>
    /// <param name="name"></param>
    /// <returns></returns>
    public  GameObject LoadObjResource(string name)
    {      
        // Loads straight from Resources on each call without touching the cached dictionary;
        // returns null with a warning when nothing is found.
        GameObject output = Resources.Load("Prefab/" + name) as GameObject;
        

        if (output == null)
        {
            Debug.LogWarning("Load resource error:" + name);
            return null;
        }
        return output;
    }

    /// <summary>
    /// 获取已加载资源
    /// </summary>
    /// <param name="name"></param>
    /// <returns></returns>
    public  GameObject GetGameObject(string name)
    {
        // Needs LoadAllAssert to have run, otherwise m_resourceList is null and this throws;
        // unknown names give null.
        return m_resourceList.ContainsKey(name) ? m_resourceList[name] : null;
    }
}
