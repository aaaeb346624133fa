/*
 * Scene entry component: on first login it loads prefabs, initialises the UI and game data
 * singletons, opens the main UI and reads the music setting from the Android SDK, then sizes the
 * camera and requests a config file. Each frame it advances the entity manager by the frame time.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class main : MonoBehaviour {

    public UILabel text;

	void Start () 
    {
        //加载本地资源
        if (Singleton<GameDateMgr>.GetInstance().isFirstLogin)
        {
            Singleton<resourcesMgr>.GetInstance().LoadAllAssert();
            // UIManager.Init must run before the MainUI lookup below, since it sets UIParent.
            Singleton<UIManager>.GetInstance().Init();
            Singleton<GameDateMgr>.GetInstance().Init();
            Singleton<UIManager>.GetInstance().UIParent.FindChild("MainUI").GetComponent<MainUI>().init(false);

            SetMusicSDK();
        }
		ScreenAdaption();

        StartCoroutine(CreateGetHttpResponse());
	}
    public void SetMusicSDK()
    {
        AndroidJavaClass jclass = new AndroidJavaClass(SDKCall.SDK_JAVA_CLASS);
        // Music and sound share one switch from the Java side: on sets both to 1, off sets both to
        // 0.
        bool isOn = jclass.CallStatic<bool>("GetMusic");
        if (isOn)
        {
            Singleton<GameDateMgr>.GetInstance().m_Music = 1.0f;
            Singleton<GameDateMgr>.GetInstance().m_Sound = 1.0f;
        }
        else
        {
            Singleton<GameDateMgr>.GetInstance().m_Music = 0f;
            Singleton<GameDateMgr>.GetInstance().m_Sound = 0f;
        }
        Debug.LogError("music: "+Singleton<GameDateMgr>.GetInstance().m_Music+" sound: "+Singleton<GameDateMgr>.GetInstance().m_Sound);
    }
    public IEnumerator CreateGetHttpResponse()
    {
        WWW www = new WWW("http://" + Singleton<GameDateMgr>.GetInstance().SDKWebLoginIp + ":" + Singleton<GameDateMgr>.GetInstance().SDKWebLoginPort + "/config.txt");
        // Waits for the HTTP request to finish before its text is read.
        yield return www;
        string wwwText = www.text;
        if (!string.IsNullOrEmpty(wwwText))
        {
           
            int  type = int.Parse(wwwText);
        }
    }
	// Update is called once per frame
	void Update () 
    {
        Singleton<GameLogical.GameEnitity.EnitityMgr>.GetInstance().Update(Time.deltaTime);
	}
    
    void OnGUI()
    {
        
    }
	//长宽适应
	private void ScreenAdaption()
	{
		float aspectRatio = 1;
		float width = Screen.height > Screen.width ? Screen.width : Screen.height;
		float height = Screen.height < Screen.width ? Screen.width : Screen.height;
        // Orthographic size is half the visible height, so a value of 1 shows 2 world units
        // vertically.
        Camera.main.GetComponent<Camera>().orthographicSize = aspectRatio;
	}
}
