/*
 * Base class for the platform SDK bridge, reaching static methods of one Android Java class
 * through AndroidJavaClass. CallSdkApi catches every exception; in the Windows editor it then
 * reports success to SDKMgr, so payment flows complete without a device. Subclasses supply the
 * login, payment and help operations.
 */
using UnityEngine;

public abstract class SDKCall
{
    public string mSessionKey;
    public string mUerID;
    public string mSdkKey;
    public uint mServerId;
    /// <summary>
    /// Diagnostic text appended by both calls; nothing here clears it.
    /// </summary>
    public string log = string.Empty;
    public static string SDK_JAVA_CLASS = "com.quaderio.slz.SDKCallBack";
    public SDKType mSdkType;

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

    public void CallSdkApi(string apiName, params object[] args)
    {
        try
        {
            AndroidJavaClass jclass = new AndroidJavaClass(SDK_JAVA_CLASS);
            if (jclass == null)
            {
                log += "AndroidJavaClass is failed /n";
                return;
            }
            jclass.CallStatic(apiName, args);
            log += "\n";
        }
        catch
        {
            // When the Java call fails in the Windows editor, a success message goes straight to
            // SDKMgr.ME. On other platforms the failure is dropped silently.
            if (Application.platform == RuntimePlatform.WindowsEditor)
            {
                SDKMgr.ME.OnSDKMessage(SDKMessage.SUCCESS);
            }
        }
    }

    public void GetSdkType()
    {
        using (AndroidJavaClass jclass = new AndroidJavaClass(SDK_JAVA_CLASS))
        {
            if (jclass == null)
            {
                log += "AndroidJavaClass is failed \n";
                return;
            }
            // GetSdkType has no catch, so a failure here propagates to the caller. The returned
            // int is cast straight to SDKType.
            int type = jclass.CallStatic<int>("getSdktype");
            sdkType = (SDKType)type;
            log += "sdkType is " + sdkType.ToString() + "\n";
        }
    }

    internal abstract void InitSDK();
    internal abstract void Login();
    internal abstract void GoPay(string userID, string serverID);
    internal abstract void GoPay(string json);
    internal abstract void GoHelp();
    internal abstract void HandleLogin(string msg);
    internal abstract void HandleReLogin();
    internal abstract void HnadlePay(string msg);
}
