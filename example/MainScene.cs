using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Builds the main scene as the Unity editor would load it: the scripts and colliders the prefabs
/// carry, the UI root with its camera, menu and gift panel, and the object that starts the game.
/// </summary>
public static class MainScene
{
    public static void Build(int configPort)
    {
        GameObject gameMain = Prefab("GameMain");
        gameMain.AddComponent<SDKMgr>();
        gameMain.AddComponent<CSVList>().csv = new List<TextAsset>();
        foreach (Object table in Resources.LoadAll("Csv")) gameMain.GetComponent<CSVList>().csv.Add((TextAsset)table);
        Prefab("Scense").AddComponent<SceneManager>();
        GameObject sceneUI = Prefab("SceneUI");
        sceneUI.AddComponent<SceneUI>();
        foreach (string skill in new[] { "SpeedUp", "SpeedUp2", "Drug" })
            sceneUI.transform.Find("Skill/" + skill + "/Sprite").gameObject.AddComponent<GoCD>();
        foreach (string boat in new[] { "GragonBoat", "Monster" })
        {
            Prefab(boat).AddComponent<Collide>();
            Prefab(boat).AddComponent<BoxCollider>().size = new Vector3(100, 100, 1);
        }
        foreach (Object prefab in Resources.LoadAll("Prefab"))
            if (prefab.name.StartsWith("Prop")) ((GameObject)prefab).AddComponent<BoxCollider>().size = new Vector3(60, 60, 1);

        // NGUI's UIRoot scales a 960-high screen into the camera's two world units.
        GameObject root = Node("UI Root", null);
        root.transform.localScale = Vector3.one * (2f / 960);
        GameObject camera = Node("Camera", root);
        camera.tag = "MainCamera";
        camera.AddComponent<Camera>().orthographicSize = 1;
        GameObject mainUI = Node("MainUI", camera);
        mainUI.AddComponent<MainUI>();
        // The boat panel's list holds one entry per boat.
        for (int boat = 1; boat <= 4; boat++) mainUI.transform.Find("Change/Boat/BoatList/GragonBoat" + boat);
        GameObject gift = Node("Gift", camera);
        gift.AddComponent<Gift>();
        gift.SetActive(false);
        GameObject game = Node("Game", null);
        game.AddComponent<Gamemain>();
        game.AddComponent<main>();

        Singleton<GameDateMgr>.GetInstance().SDKWebLoginIp = "127.0.0.1";
        Singleton<GameDateMgr>.GetInstance().SDKWebLoginPort = configPort;
    }

    static GameObject Prefab(string name)
    {
        return (GameObject)Resources.Load("Prefab/" + name);
    }

    static GameObject Node(string name, GameObject parent)
    {
        GameObject go = StandIn.Placeholder(new GameObject(name));
        if (parent != null) go.transform.parent = parent.transform;
        return go;
    }
}
