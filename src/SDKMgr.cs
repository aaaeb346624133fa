/*
 * Runs payments through the SDK. SDKMgr is a persistent component reached through ME; it forwards
 * requests to a static SdkMsgHander and receives results as string codes. GoToPay stops time,
 * records the gift ID and sends the ID as JSON. OnSDKMessage restores time and tells UIManager to
 * grant or cancel the gift. SdkMsgHander only implements payment: it reads the ID back from that
 * JSON and calls DoPay.
 */
using System.Collections.Generic;
using UnityEngine;
using AppUtility;

/// <summary>
/// Result codes matched by OnSDKMessage with exact case, so "success" and "SUCCESS" are different
/// cases. Codes without a case only resume time.
/// </summary>
public class SDKMessage
{
    public const string SET_SDK_TYPE = "SetSdkType";

    public const string SUCCESS = "success";
    public const string FAILED = "failed";
    public const string CANCEL = "cancel";

    public const string MM_SUCCESS = "SUCCESS";
    public const string MM_FAILED = "FAILED";
    public const string MM_CANCEL = "CANCEL";

    public const string ID = "id";
}

/// <summary>
/// One shop entry filled through parseData when the dictionary is non-null.
/// </summary>
public class ShopData : BassStruct
{
    public string id;
    public float money;

    public ShopData(Dictionary<string, object> dic)
    {
        if (null != dic)
        {            
            parseData(dic);
        }
    }
}

public class GiftNum
{
    //每日登录
    public static string dayLogin = "001";
    //金币不足
    public static string gold = "002";
    //体力不足
    public static string energy = "003";
    /// <summary>
    /// Gift codes are kept as zero-padded strings.
    /// </summary>
    public static string reward = "004";

    //赞助
    public static string sign = "005";
}

public class SDKMgr:MonoBehaviour
{
    //local sdk class
    public string SDK_JAVA_CLASS = "com.quaderio.slz.SDKCallBack";

    public SDKType mSdkType;
    //商店购买sdk类型
    public SDKType mShopPaySDKType;
    /// <summary>
    /// Set in Awake; a later SDKMgr waking up replaces it.
    /// </summary>
    public static SDKMgr ME;
    //sdk callback
    public static SdkMsgHander mSDKCall = new SdkMsgHander();

    /// <summary>
    /// Last result code received by OnSDKMessage.
    /// </summary>
    public string s = string.Empty;
    public Dictionary<string, string> payData;
    public List<int> payList;

    public SDKType sdkType
    {
        get
        {
            return mSdkType;
        }
        set
        {
            mSdkType = value;
        }
    }

    public void Awake()
    {
        // Keeps this object across scene loads so SDK results still reach ME, then stores the SDK
        // verification server host and port on GameDateMgr.
        DontDestroyOnLoad(this.gameObject);
        Debug.Log("SDKMgr Awake");
        ME = this;

		Singleton<GameDateMgr>.GetInstance().SDKWebLoginIp = "203.0.113.10";//SDK验证服务器
		Singleton<GameDateMgr>.GetInstance().SDKWebLoginPort = 80;//SDK验证服务器
    }

    public void Start()
    {
        Debug.Log("SDKMgr Start");
        gameObject.SetActive(true);
        Init();
    }

    public void Init()
    {
        Debug.Log("SDKMgr Init");
        gameObject.SetActive(true);
        // The handler's type comes from this component's mSdkType field, so that field must be set
        // before Init runs.
        mSDKCall.sdkType = sdkType;
        mSDKCall.InitSDK();
    }

    //sdk Callback
    public void OnSDKMessage(string args)
    {
        // Time resumes for every code, known or not, undoing the pause set in GoToPay.
        Time.timeScale = 1;
        switch (args)
        {
            //支付成功
            case SDKMessage.SUCCESS:
                {
                    s = args.ToString();
                    Singleton<UIManager>.GetInstance().ReceiveGift();
                    break;
                }
            //支付失败
            case SDKMessage.FAILED:
                {
                    s = args.ToString();
                    Singleton<UIManager>.GetInstance().CancleGift();
                    break;
                }
            //取消支付
            case SDKMessage.CANCEL:
                {
                    s = args.ToString();
                    Singleton<UIManager>.GetInstance().CancleGift();
                    int ss = (int)mSdkType;
                    break;
                }
            //支付成功
            case SDKMessage.MM_SUCCESS:
                {
                    s = args.ToString();
                    Singleton<UIManager>.GetInstance().ReceiveGift();
                    int ss = (int)mSdkType;
                    break;
                }
            default:
                break;
        }
    }

    public void GoToPay(string id)
    {
        string jsonData = string.Empty;
        Dictionary<string, object> temp = new Dictionary<string, object>();
        temp[SDKMessage.ID] = id;
        // Wraps the id in a one-key dictionary under "id" and serializes it; SdkMsgHander.GoPay
        // reads the same key back.
        jsonData = Json.Serialize(temp);
        // Time stops before the SDK call and stays stopped until OnSDKMessage runs. The id must be
        // numeric, because GiftID is parsed from it.
        Time.timeScale = 0;
        Singleton<GameDateMgr>.GetInstance().GiftID = int.Parse(id);

        mSDKCall.GoPay(jsonData);
    }

    public string SendGetUserID()
    {
        // These direct Java calls have no exception handling of their own.
        using (AndroidJavaClass jclass = new AndroidJavaClass(SDK_JAVA_CLASS))
        {
            return jclass.CallStatic<string>("GetUserID");
        }
    }

    public string SendGetCPID()
    {
        using (AndroidJavaClass jclass = new AndroidJavaClass(SDK_JAVA_CLASS))
        {
            return jclass.CallStatic<string>("GetCPID");
        }
    }

    public void GoPay(string json)
    {
        mSDKCall.GoPay(json);
    }

    public void GoHelp()
    {
        mSDKCall.GoHelp();
    }

    public void OnGUI()
    {
    }

    public void SDKPanelShow(int id)
    {
        // Counts a rebirth and records the gift ID, then builds the Gift prefab from Resources
        // under the main camera, named after the id.
        Singleton<GameDateMgr>.GetInstance().rebirthNum++;
        Singleton<GameDateMgr>.GetInstance().GiftID = id;
        Debug.LogError("inside inist");
        GameObject tempObj = Resources.Load("Prefab/Gift") as GameObject;
        GameObject panel = GameObject.Instantiate(tempObj);
        panel.name = id.ToString();
        panel.transform.parent = Camera.main.transform;
        panel.transform.localScale = Vector3.one;
        panel.transform.localPosition = Vector3.zero;
        // The sprite name is "0" followed by id + 1, so id 2 gives "03" and id 9 gives "010".
        panel.transform.FindChild("contain").GetComponent<UISprite>().spriteName = "0" + (id + 1).ToString();
        Debug.LogError("inside  inist over,spritename = 0" + (id + 1).ToString());
    }
}

public class SdkMsgHander : SDKCall
{
    internal override void InitSDK()
    {

    }
    internal override void Login()
    {
    }

    internal override void GoPay(string json)
    {
        // Logs and returns if the JSON is not an object. A missing "id" key throws, and a
        // non-string id becomes null through the as cast before DoPay is called.
        Dictionary<string, object> en_data = Json.Deserialize(json) as Dictionary<string, object>;
        if(null==en_data)
        {
            Debug.LogError("GoPay json error");
            return;
        }
        string id = en_data[SDKMessage.ID] as string;
        CallSdkApi("DoPay", id);
    }


    internal override void GoHelp()
    {
    }

    internal override void HandleLogin(string msg)
    {
    }

    internal override void HandleReLogin()
    {
    }

    internal override void HnadlePay(string msg)
    {
    }
    internal override void GoPay(string userID, string serverID)
    {
        
    }
}
