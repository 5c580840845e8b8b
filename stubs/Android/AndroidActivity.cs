// A plain stand-in for the game's Android activity (UnityPlayer's currentActivity): ads never show,
// the other calls are printed as "[android] name(args)", Flurry events as "[flurry] id {k=v, ...}",
// the server time is this machine's date (yyyymmdd), and a purchase is answered through the message
// bridge to the "testAndroid" object: "<id>,1" if paid, else "<id>,0". The store answers unpaid;
// only a test sets paid.
using System;

namespace UnityEngine
{
    public class AndroidActivity : AndroidJavaObject
    {
        public static bool paid = false;

        public AndroidActivity() : base("com.unity3d.player.UnityPlayerActivity")
        {
        }

        internal override object invoke(string methodName, object[] args)
        {
            switch (methodName)
            {
                case "isFullScreenSmallIsReady":
                case "isFullScreenSmallIsShowing":
                    return false;
                case "getServerTime":
                    DateTime now = DateTime.Now;
                    return now.Year * 10000 + now.Month * 100 + now.Day;
                case "logEvent":
                    Console.WriteLine("[flurry] " + args[0] + (args.Length > 1 ? " " + args[1] : ""));
                    return null;
            }
            Console.WriteLine("[android] " + call(methodName, args));
            if (methodName == "purchase")
            {
                GameObject receiver = GameObject.Find("testAndroid");
                if (receiver != null)
                    receiver.SendMessage("onPurchase", args[0] + "," + (paid ? 1 : 0), SendMessageOptions.DontRequireReceiver);
            }
            return null;
        }
    }
}
