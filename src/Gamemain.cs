/*
 * Loads the GameMain prefab on Awake unless a GameMain(Clone) object already exists, so only one
 * copy is kept.
 */
using UnityEngine;
using common;

public class Gamemain : MonoBehaviour
{
    void Awake()
    {
        GameObject go = GameObject.Find("GameMain(Clone)");
        if (!go)
        {
            GameObject.Instantiate(Resources.Load("Prefab/GameMain"));
        }
    }
}
