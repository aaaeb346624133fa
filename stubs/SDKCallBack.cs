// Stand-in for the phone SDK's Java class com.quaderio.slz.SDKCallBack (the Android side of the
// game), reached through AndroidJavaClass. Its billing always answers unpaid; the device and
// sign-in values are StandIn settings.
using UnityEngine;

namespace com.quaderio.slz
{
    public static class SDKCallBack
    {
        public static bool GetMusic() { return StandIn.Music; }

        // Like the real SDK it replies later, through UnitySendMessage: never paid.
        public static void DoPay(string id)
        {
            StandIn.Later(() => UnitySendMessage("GameMain(Clone)", "OnSDKMessage", "failed"));
        }

        public static void ExitGame() { StandIn.Quit = true; }
        public static int getSdktype() { return StandIn.SdkType; }
        public static string GetUserID() { return StandIn.UserId; }
        public static string GetCPID() { return StandIn.CpId; }

        static void UnitySendMessage(string objectName, string method, string message)
        {
            GameObject go = GameObject.Find(objectName);
            if (go != null) go.SendMessage(method, message);
        }
    }
}
