/*
 * Reports connectivity from Unity's Application.internetReachability.
 */
using UnityEngine;

namespace Common.Web
{
    public static class InternetReachableHelper
    {
        public static bool IsInternetConnected()
        { 
            return Application.internetReachability != NetworkReachability.NotReachable;
        }

        public static bool IsWifiConnected()
        {
            // ReachableViaLocalAreaNetwork means WiFi or cable, so a carrier data connection
            // returns false here.
            return Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork;
        }
    }
}
